// Stand-in for an NHibernate SQLite driver over Mono's Mono.Data.Sqlite (NHibernate ships drivers for
// System.Data.SQLite only): lets a run here point NHibernate at SQLite by configuration, where SQL Server is not to be had.
// It also stands in for SQL Server's reading of the T-SQL forms the project's own SQL sends through NHibernate and
// SQLite lacks: ISNULL(a, b), the N'...' string prefix and "select top n ...". Bulk HQL on a joined subclass fills a
// temporary id table; NHibernate 3.3 empties a kept one afterwards with a command it gives no connection, which fails
// here, so the table is emptied on the statement's own connection before each fill and holds only that statement's ids.
using System.Data;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using NHibernate.SqlCommand;
using NHibernate.SqlTypes;

namespace NHibernate.Driver
{
    public class MonoSqliteDriver : ReflectionBasedDriver
    {
        // a string literal (left as it is), an N'...' literal or ISNULL( outside of strings
        private static readonly Regex TSqlForms = new Regex(@"'(?:[^']|'')*'|\bN('(?:[^']|'')*')|\bISNULL\s*\(", RegexOptions.IgnoreCase);
        private static readonly Regex SelectTop = new Regex(@"^\s*select\s+top\s+(\d+)\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex FillsTemporaryIdTable =
            new Regex(@"^\s*(/\*.*?\*/\s*)?insert\s+into\s+(HT_\w+)", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        public MonoSqliteDriver()
            : base(typeof(SqliteConnection).Assembly.FullName, typeof(SqliteConnection).FullName, typeof(SqliteCommand).FullName)
        {
        }

        public override IDbCommand GenerateCommand(CommandType type, SqlString sqlString, SqlType[] parameterTypes)
        {
            IDbCommand command = base.GenerateCommand(type, sqlString, parameterTypes);
            string text = TSqlForms.Replace(command.CommandText, m => m.Groups[1].Success ? m.Groups[1].Value : m.Value[0] == '\'' ? m.Value : "IFNULL(");
            command.CommandText = SelectTop.Replace(text, "select $2 limit $1");
            return command;
        }

        protected override void OnBeforePrepare(IDbCommand command)
        {
            base.OnBeforePrepare(command);
            var fill = FillsTemporaryIdTable.Match(command.CommandText);
            if (!fill.Success)
                return;
            using (var empty = command.Connection.CreateCommand())
            {
                empty.Transaction = command.Transaction;
                empty.CommandText = "delete from " + fill.Groups[2].Value;
                empty.ExecuteNonQuery();
            }
        }

        public override bool UseNamedPrefixInSql
        {
            get { return true; }
        }

        public override bool UseNamedPrefixInParameter
        {
            get { return true; }
        }

        public override string NamedPrefix
        {
            get { return "@"; }
        }

        public override bool SupportsMultipleOpenReaders
        {
            get { return false; }
        }
    }
}
