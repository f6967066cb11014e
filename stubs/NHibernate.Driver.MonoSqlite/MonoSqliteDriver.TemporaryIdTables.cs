// Stand-in for an NHibernate SQLite driver over Mono's Mono.Data.Sqlite: bulk HQL on a joined subclass fills a temporary
// id table; NHibernate 3.3 empties a kept one afterwards with a command it gives no connection, which fails here, so the
// table is emptied on the statement's own connection before each fill and holds only that statement's ids.
using System.Data;
using System.Text.RegularExpressions;

namespace NHibernate.Driver
{
    public partial class MonoSqliteDriver
    {
        private static readonly Regex FillsTemporaryIdTable =
            new Regex(@"^\s*(/\*.*?\*/\s*)?insert\s+into\s+(HT_\w+)", RegexOptions.IgnoreCase | RegexOptions.Singleline);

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
    }
}
