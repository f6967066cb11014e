/*
 * Bundles what ConditionBuilder.GenerateScripts returns for ConditionalStatementAction.Generate to
 * use. It holds the procedure the condition starts at and the then and else procedures with the
 * action lists to chain into them. It also holds every script created. It is a plain holder:
 * fields stay null until set, and nothing is checked.
 */
using System.Collections.Generic;
using Pridavex.VSA2.ScriptBuilding.Actions;

namespace Pridavex.VSA2.ScriptBuilding.Fluent
{
    public class ConditionalBuilderGenerateResults
    {
        /// <summary>
        /// ConditionalStatementAction points itself and any while loop-back step at this procedure.
        /// </summary>
        private AgentProcedure beginAgentProcedure;
        private AgentProcedure thenAgentProcedure;
        private AgentProcedure elseAgentProcedure;
        private IList<AgentProcedureAction> thenBlock;
        private IList<AgentProcedureAction> elseBlock;
        /// <summary>
        /// Copied in order into the caller's script list before the then and else blocks add their
        /// own subscripts.
        /// </summary>
        private IList<AgentProcedure> scripts;

        public AgentProcedure BeginAgentProcedure
        {
            get { return beginAgentProcedure; }
            set { beginAgentProcedure = value; }
        }
        public AgentProcedure ThenAgentProcedure
        {
            get { return thenAgentProcedure; }
            set { thenAgentProcedure = value; }
        }
        public AgentProcedure ElseAgentProcedure
        {
            get { return elseAgentProcedure; }
            set { elseAgentProcedure = value; }
        }
        public IList<AgentProcedureAction> ThenBlock
        {
            get { return thenBlock; }
            set { thenBlock = value; }
        }
        public IList<AgentProcedureAction> ElseBlock
        {
            get { return elseBlock; }
            set { elseBlock = value; }
        }
        public IList<AgentProcedure> Scripts
        {
            get { return scripts; }
            set { scripts = value; }
        }
    }
}
