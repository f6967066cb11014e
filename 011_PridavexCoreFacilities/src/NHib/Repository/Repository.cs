namespace Pridavex.NHib.Repository
{
    public static class Repository
    {
        /// <summary>
        /// Runs the SQL statement as it is, in the session of the current unit of work, and returns
        /// the number of rows affected.
        /// </summary>
        public static int ExecuteNHibernate(string sql)
        {
            return Rhino.Commons.UnitOfWork.CurrentSession.CreateSQLQuery(sql).ExecuteUpdate();
        }
    }
}
