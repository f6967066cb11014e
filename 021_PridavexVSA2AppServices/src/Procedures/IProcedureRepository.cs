/*
 * Contract to create an agent procedure and get an int back, with or without a caller-supplied
 * NHibernate session.
 */
namespace Pridavex.VSA2.AppServices.Procedures
{
    public interface IProcedureRepository
    {
        int Create(Pridavex.VSA2.ScriptBuilding.AgentProcedure procedure);
        int Create(NHibernate.ISession nhSession, Pridavex.VSA2.ScriptBuilding.AgentProcedure procedure);
    }
}
