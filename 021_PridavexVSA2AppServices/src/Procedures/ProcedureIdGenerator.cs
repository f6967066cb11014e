using System;
using NHibernate;
using NHibernate.Engine;
using NHibernate.Id;
using Pridavex.VSA2.ScriptBuilding;

namespace Pridavex.VSA2.AppServices.Procedures
{
    /// <summary>
    /// Ids of stored agent procedures: a system script keeps its reserved id (below 1600); a procedure made at
    /// run time (messages for an agent, parameterized copies) gets the next id above all stored ones.
    /// </summary>
    public class ProcedureIdGenerator : IIdentifierGenerator
    {
        public const int FirstRuntimeId = 1600;

        public object Generate(ISessionImplementor session, object obj)
        {
            var procedure = (AgentProcedure)obj;
            if (procedure.Id > 0)
                return procedure.Id;
            var highest = ((ISession)session).CreateQuery("select max(p.Id) from AgentProcedure p").UniqueResult<int?>();
            return Math.Max((highest ?? 0) + 1, FirstRuntimeId);
        }
    }
}
