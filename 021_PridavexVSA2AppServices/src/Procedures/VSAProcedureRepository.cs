using NHibernate;
using Pridavex.VSA2.Commons.NHibernate;
using Pridavex.VSA2.ScriptBuilding;

namespace Pridavex.VSA2.AppServices.Procedures
{
    /// <summary>
    /// Stores agent procedures in the database.
    /// </summary>
    public class VSAProcedureRepository : IProcedureRepository
    {
        private readonly INHSessionContext nhContext;

        public VSAProcedureRepository(INHSessionContext nhContext)
        {
            this.nhContext = nhContext;
        }

        public int Create(AgentProcedure procedure)
        {
            return Create(nhContext.Current, procedure);
        }

        public int Create(ISession nhSession, AgentProcedure procedure)
        {
            nhSession.Save(procedure);
            return procedure.Id;
        }
    }
}
