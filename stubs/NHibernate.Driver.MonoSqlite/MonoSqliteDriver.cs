// Stand-in for an NHibernate SQLite driver over Mono's Mono.Data.Sqlite (NHibernate ships drivers for
// System.Data.SQLite only): lets a run here point NHibernate at SQLite by configuration, where SQL Server is not to be had.
using Mono.Data.Sqlite;

namespace NHibernate.Driver
{
    public class MonoSqliteDriver : ReflectionBasedDriver
    {
        public MonoSqliteDriver()
            : base(typeof(SqliteConnection).Assembly.FullName, typeof(SqliteConnection).FullName, typeof(SqliteCommand).FullName)
        {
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
