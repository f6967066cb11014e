/*
 * Turns a script id plus named parameters into an agent procedure, stores it and queues it for an
 * agent, returning the new procedure id. The dictionary overload builds a script that sets one
 * variable per parameter and then names scriptId in an undefined-script action. The object
 * overload flattens an object's public instance properties into that dictionary. Both the
 * repository and the scheduler use the current NHibernate session from the session context.
 */
namespace Pridavex.VSA2.AppServices.Saga
{
    using System.Linq;
    using System.Reflection;

    using Pridavex.VSA2.AppServices.Procedures;
    using Pridavex.VSA2.AppServices.ScriptManagement;
    using Pridavex.VSA2.Commons.IoCHelpers;
    using Pridavex.VSA2.Commons.NHibernate;

    public class ParameterizedProcedureScheduler : ServiceBase, IParameterizedProcedureScheduler
    {
        #region Fields

        private IProcedureScheduler scheduler;

        private readonly IProcedureRepository procedureRepository;

        private readonly INHSessionContext nhContext;

        #endregion

        #region Constructors and Destructors

        public ParameterizedProcedureScheduler(
            IProcedureScheduler scheduler, 
            IProcedureRepository procedureRepository, 
            INHSessionContext nhContext)
        {
            this.scheduler = scheduler;
            this.procedureRepository = procedureRepository;
            this.nhContext = nhContext;
        }

        #endregion

        #region Public Methods and Operators

        public int Schedule(
            decimal agentId, int scriptId, string scriptName, System.Collections.Generic.Dictionary<string, string> parameters)
        {
            // Each parameter becomes a SetVar(key).To(value) step, in dictionary enumeration
            // order, ahead of the action carrying scriptId; the first listed script is taken as
            // the procedure.
            var procedure = Build.Script(scriptName).Template.ForEachItemIn(parameters).Apply((x, param) => x.SetVar(param.Key).To(param.Value)).UndefinedScriptAction(Pridavex.VSA2.ScriptBuilding.Actions.AgentProcedureAction.ActionTypeEnum.UndefinedScriptCode, scriptId.ToString(), string.Empty, string.Empty).EndScript().ListScripts().First();

            // Create comes before Schedule because Schedule is given procedure.Id.
            this.procedureRepository.Create(this.nhContext.Current, procedure);
            this.scheduler.Schedule(this.nhContext.Current, agentId, procedure.Id);
            return procedure.Id;
        }

        public int Schedule(decimal agentId, int scriptId, object parameters)
        {
            // Example: new { Host = "a", Port = 80 } with scriptId 7 gives the name "Script 7
            // (PARAMETERS)" and variables Host="a" and Port="80". Null property values become
            // empty strings through Convert.ToString.
            return this.Schedule(
                agentId,
                scriptId,
                string.Format("Script {0} (PARAMETERS)", scriptId),
                parameters.GetType()
                    .GetProperties(BindingFlags.Instance | BindingFlags.Public)
                    .ToDictionary(x => x.Name, x => System.Convert.ToString(x.GetValue(parameters, null))));
        }

        #endregion
    }
}
