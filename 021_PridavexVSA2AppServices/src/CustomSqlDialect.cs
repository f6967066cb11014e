/*
 * NHibernate dialect changes. The SQL Server dialect gains two keywords, a decimal column mapping
 * and a monthname function. The SQLite dialect creates temporary tables with "if not exists" and
 * keeps them after use. DateMonthName renders its first argument inside DATENAME(month, ...) and
 * returns a string.
 */
using System.Data;
using NHibernate.Dialect;
using NHibernate.Dialect.Function;

namespace Pridavex.VSA2.AppServices
{
	public class CustomizedMsSql2005Dialect : MsSql2005Dialect
	{
		public CustomizedMsSql2005Dialect()
		{
			// Registered keywords are not prefixed with a table alias when NHibernate renders SQL.
			RegisterKeyword("day");
			RegisterKeyword("footable");
			// Every Decimal column is generated with 26 digits and no scale, so fractional digits
			// are not stored.
			RegisterColumnType(DbType.Decimal, "numeric(26,0)");
			RegisterFunction("monthname", new DateMonthName());
		}
	}

	public class CustomSQLiteDialect : SQLiteDialect
	{
		public override bool SupportsTemporaryTables
		{
			get { return true; }
		}

		public override string CreateTemporaryTableString
		{
			get { return "create temporary table if not exists"; }
		}

		public override bool DropTemporaryTableAfterUse()
		{
			// The table is kept, and "if not exists" lets a later statement on the same connection
			// reuse it.
			return false;
		}

		// SQLite keeps a temporary table to its connection: bulk HQL on joined subclasses makes it on the session's own
		public override bool? PerformTemporaryTableDDLInIsolation()
		{
			return false;
		}
	}

	public class DateMonthName : ISQLFunction
	{
		public NHibernate.Type.IType ReturnType(NHibernate.Type.IType columnType, NHibernate.Engine.IMapping mapping)
		{
			return NHibernate.NHibernateUtil.String;
		}

		public NHibernate.SqlCommand.SqlString Render(System.Collections.IList args, NHibernate.Engine.ISessionFactoryImplementor factory)
		{
			// Only args[0] is used, so monthname(x.Date) renders as DATENAME(month,<column sql>).
			var resultado = "DATENAME(month," + args[0] + ")";
			var value = new NHibernate.SqlCommand.SqlString(resultado);
			return value;
		}

		public bool HasArguments { get { return true; } }

		public bool HasParenthesesIfNoArguments { get { return true; } }
	}
}
