// Stand-in for an NHibernate SQLite driver over Mono's Mono.Data.Sqlite (NHibernate ships drivers for
// System.Data.SQLite only): lets a run here point NHibernate at SQLite by configuration, where SQL Server is not to be had.
// It also stands in for SQL Server's reading of the T-SQL forms the project's own SQL sends through NHibernate and
// SQLite lacks: ISNULL(a, b), the N'...' string prefix and "select top n ...".
using System.Data;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using NHibernate.SqlCommand;
using NHibernate.SqlTypes;

namespace NHibernate.Driver
{
    public partial class MonoSqliteDriver : ReflectionBasedDriver
    {
        // a string literal (left as it is), an N'...' literal or ISNULL( outside of strings
        private static readonly Regex TSqlForms = new Regex(@"'(?:[^']|'')*'|\bN('(?:[^']|'')*')|\bISNULL\s*\(", RegexOptions.IgnoreCase);
        private static readonly Regex SelectTop = new Regex(@"^\s*select\s+top\s+(\d+)\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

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
