/*
 * A fluent builder that records the ordered steps of one block of an agent procedure and links
 * nested blocks through ConditionalStatementAction. Each action method builds an action, sets its
 * continue-on-failure flag from the block's current failure mode or from an explicit override,
 * appends it, and returns the same builder so calls chain. If and While add a conditional step and
 * return that conditional's DoBlock, so later calls fill the nested body; Else, EndIf and EndWhile
 * move sideways or back out through ParentConditionTree. GenerateChainedSubscripts walks the
 * recorded steps in order, lets each conditional produce its own procedures, and registers them
 * with BuildRoot inside the root subroutine's reserved range.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using Pridavex.VSA2.ScriptBuilding.Actions;
using Pridavex.VSA2.ScriptBuilding.Fluent;

using log4net;

namespace Pridavex.VSA2.ScriptBuilding.Fluent
{
    public class CodeBlockBuilder
    {
        /// <summary>
        /// One logger is shared by every instance; each debug message is prefixed with ScriptChain
        /// so the nesting path of the block shows up in the log.
        /// </summary>
        static ILog log = LogManager.GetLogger(typeof(CodeBlockBuilder));

        /// <summary>
        /// The conditional statement that owns this block. It is null for an outermost block, which
        /// ends the ScriptChain walk and leaves Else, EndIf and EndWhile with no conditional to
        /// return to.
        /// </summary>
        ConditionalStatementAction parent;
        /// <summary>
        /// The first constructor never assigns this, so it keeps the enum's default value for
        /// blocks made that way.
        /// </summary>
        BlockType blockType;
        /// <summary>
        /// Copied from the parent at construction. It stays null when there is no parent unless a
        /// derived class overrides RootSub. Without a root, BuildRoot, Call(int), DoLater,
        /// PlaceHolder and GenerateChainedSubscripts all dereference null.
        /// </summary>
        Subroutine rootSub;
        AgentProcedure agentProcedure;
        int subCount = 0;
        /// <summary>
        /// This is the block-wide failure mode used by every overload that takes no OnFailure
        /// argument. It starts at Error, so those steps stop the procedure on failure until
        /// ErrorTrappingOff is called.
        /// </summary>
        OnFailure errorTrapping = OnFailure.Error;
        /// <summary>
        /// Steps are kept in insertion order, and GenerateChainedSubscripts emits them in that same
        /// order.
        /// </summary>
        IList<AgentProcedureAction> steps = new List<AgentProcedureAction>();
        int firstSubId = -1;
        Range currentRange = null;

        /// <summary>
        /// The block type is left at its default here, so Else, EndIf and EndWhile judge this block
        /// by that default value.
        /// </summary>
        public CodeBlockBuilder(ConditionalStatementAction parent, OnFailure errorTrapping, Range range)
        {
            if (parent != null)
            {
                rootSub = parent.RootSub;
            }
            this.errorTrapping = errorTrapping;
            this.parent = parent;
            this.currentRange = range;
        }

        /// <summary>
        /// Same as the constructor above, but it also records which kind of block this is (for
        /// example Then, Else, WhileLoop or Sub). The navigation properties check that value.
        /// </summary>
        public CodeBlockBuilder(BlockType blockType, ConditionalStatementAction parent, OnFailure errorTrapping, Range range)
        {
            if (parent != null)
            {
                rootSub = parent.RootSub;
            }
            this.blockType = blockType;
            this.errorTrapping = errorTrapping;
            this.parent = parent;
            this.currentRange = range;
        }

        protected internal AgentProcedure AgentProcedure
        {
            get { return agentProcedure; }
            set { agentProcedure = value; }
        }

        /// <summary>
        /// This property is virtual so a derived builder can supply a root subroutine when it has
        /// no parent to inherit one from.
        /// </summary>
        protected internal virtual Subroutine RootSub
        {
            get { return rootSub; }
        }

        protected internal BuildRoot BuildRoot
        {
            // Depends on RootSub being non-null. Every lookup and registration against the shared
            // BuildRoot goes through here.
            get { return RootSub.BuildRoot; }
        }

        protected internal IList<AgentProcedureAction> Steps
        {
            get { return steps; }
            set { steps = value; }
        }

        protected internal BlockType BlockType
        {
            get { return blockType; }
        }

        protected internal ConditionalStatementAction ParentConditionTree
        {
            get { return parent; }
        }

        protected internal OnFailure OnFailure
        {
            get { return errorTrapping; }
            set { errorTrapping = value; }
        }

        /// <summary>
        /// Builds a readable path from the outermost block down to this one for log messages.
        /// </summary>
        protected internal string ScriptChain
        {
            get
            {
                // The walk starts at this block and prepends each ancestor's type, so the
                // outermost block ends up first. Trace for a Then block inside a WhileLoop inside
                // a Sub block: "Then " becomes " => Then ", then "WhileLoop  => Then ", then " =>
                // WhileLoop  => Then ", then "Sub  => WhileLoop  => Then ". The append then gives
                // "Sub  => WhileLoop  => Then :  ".
                CodeBlockBuilder cbb = this;
                StringBuilder sb = new StringBuilder();
                while (cbb != null)
                {
                    String parentCB = cbb.BlockType.ToString() + " ";
                    sb.Insert(0, parentCB);
                    // The arrow is added only when a parent exists, so the outermost block has no
                    // leading arrow.
                    if (cbb.ParentConditionTree != null)
                    {
                        sb.Insert(0, " => ");
                    }
                    cbb = cbb.ParentConditionTree == null ? null : cbb.ParentConditionTree.ParentCodeBlockBuilder;
                }
                sb.Append(":  ");
                return sb.ToString();
            }
        }

        /// <summary>
        /// The conditional is added as a step of this block using the current failure mode, and its
        /// DoBlock is returned. Chained calls after If or While therefore land inside the new body,
        /// not in this block.
        /// </summary>
        protected CodeBlockBuilder CreateCS(ConditionalStatementType t, ConditionBuilder builder)
        {
            ConditionalStatementAction c = new ConditionalStatementAction(t, this, builder);
            this.AddStep(c);
            return c.DoBlock;
        }

        public CodeBlockBuilder If(ConditionBuilder ifBuilder)
        {
            log.Debug(ScriptChain + "If");
            return CreateCS(ConditionalStatementType.If, ifBuilder);
        }

        /// <summary>
        /// This switches from a conditional's Then body to that same conditional's else body. An
        /// example chain is If(c).Log("a").Else.Log("b").EndIf.
        /// </summary>
        public CodeBlockBuilder Else
        {
            get
            {
                log.Debug(ScriptChain + "Else");
                // These checks reject a while body, an else body and a subroutine root. Any other
                // block type passes through to the parent lookup. A second Else on the same If is
                // refused, because by then the chain is already in the Else block.
                if (this.BlockType == BlockType.WhileLoop)
                {
                    throw new Exception("Else is illegal in a while loop.");
                }

                if (this.BlockType == BlockType.Else)
                {
                    throw new Exception("Cannot else while in an else branch.");
                }

                if (this.BlockType == BlockType.Sub)
                {
                    throw new Exception("Cannot else while in the root of a subroutine.");
                }

                return this.ParentConditionTree.ElseBlock;
            }
        }

        /// <summary>
        /// This property is accepted only from a Then or Else block. It returns the block that
        /// holds the conditional, so chaining continues with the step after the whole If.
        /// </summary>
        public CodeBlockBuilder EndIf
        {
            get
            {
                log.Debug(ScriptChain + "EndIf");
                if (this.BlockType != BlockType.Then && this.BlockType != BlockType.Else)
                {
                    throw new Exception("There is no matching If for this EndIf");
                }
                return ParentConditionTree.ParentCodeBlockBuilder;
            }
        }

        /// <summary>
        /// This works the same way as If, but it records a While conditional and writes no debug
        /// message.
        /// </summary>
        public CodeBlockBuilder While(ConditionBuilder builder)
        {
            return this.CreateCS(ConditionalStatementType.While, builder);
        }

        /// <summary>
        /// This property is accepted only from a WhileLoop body. It returns the enclosing block so
        /// steps after the loop go to the right place.
        /// </summary>
        public CodeBlockBuilder EndWhile
        {
            get
            {
                if (this.BlockType != BlockType.WhileLoop)
                {
                    throw new Exception("EndWhile without a matching While.");
                }

                return ParentConditionTree.ParentCodeBlockBuilder;
            }
        }

        /// <summary>
        /// This overload applies the block's current mode. It goes through the virtual two-argument
        /// overload, so an override of that overload also catches these calls.
        /// </summary>
        public virtual CodeBlockBuilder AddStep(AgentProcedureAction step)
        {
            this.AddStep(step, this.OnFailure);
            return this;
        }

        /// <summary>
        /// Ignore and ContinueAndLogAsError continue after a failing step; Error and Abort stop the
        /// procedure on failure.
        /// </summary>
        protected internal static bool ContinuesOnFailure(OnFailure onFailure)
        {
            return onFailure == OnFailure.Ignore || onFailure == OnFailure.ContinueAndLogAsError;
        }

        /// <summary>
        /// The flag is fixed when the step is added. Toggling ErrorTrappingOff or ErrorTrappingOn
        /// later does not change steps already in the list.
        /// </summary>
        public virtual CodeBlockBuilder AddStep(AgentProcedureAction step, OnFailure onFailure)
        {
            step.ContinueOnFailure = ContinuesOnFailure(onFailure);
            steps.Add(step);

            // The logged number is the step's 1-based position in this block. For example, the
            // third step added logs "MoveNext 3".
            log.Debug(ScriptChain + " MoveNext " + steps.Count + ": " + step);
            return this;
        }

        /// <summary>
        /// This adds no step and returns the same builder, so a branch built only with it stays
        /// empty.
        /// </summary>
        public CodeBlockBuilder DoNothing()
        {
            return this;
        }

        /// <summary>
        /// This returns a separate SetVar object built with this block. The chain then continues on
        /// that object's members instead of on this builder.
        /// </summary>
        public SetVar SetVar(String varName)
        {
            return new SetVar(this, varName);
        }

        /// <summary>
        /// This changes only this builder's default mode, which overloads without an OnFailure
        /// argument then use. Ignore makes those later steps continue after a failure.
        /// </summary>
        public CodeBlockBuilder ErrorTrappingOff()
        {
            this.OnFailure = OnFailure.Ignore;
            return this;
        }

        /// <summary>
        /// This restores the starting Error mode for steps added afterward in this block.
        /// </summary>
        public CodeBlockBuilder ErrorTrappingOn()
        {
            this.OnFailure = OnFailure.Error;
            return this;
        }

        /// <summary>
        /// The target is resolved by id through BuildRoot, so the id must be known there.
        /// CallExternal passes the raw id instead.
        /// </summary>
        public CodeBlockBuilder Call(int scriptId)
        {
            AddStep(new ExecuteScriptAction(BuildRoot.GetScript(scriptId)));
            return this;
        }

        /// <summary>
        /// This is the same as Call(int) but adds a delay. This overload takes a numeric delay.
        /// </summary>
        public CodeBlockBuilder DoLater(int scriptId, float delay, ExecuteScriptAction.DelayUnitEnum delayUnit)
        {
            AddStep(new ExecuteScriptAction(BuildRoot.GetScript(scriptId), delay, delayUnit));
            return this;
        }

        /// <summary>
        /// This overload takes the delay as a string, which is passed unchanged to
        /// ExecuteScriptAction.
        /// </summary>
        public CodeBlockBuilder DoLater(int scriptId, String delay, ExecuteScriptAction.DelayUnitEnum delayUnit)
        {
            AddStep(new ExecuteScriptAction(BuildRoot.GetScript(scriptId), delay, delayUnit));
            return this;
        }

        /// <summary>
        /// This is the same as the three-argument overload with a delay of zero.
        /// </summary>
        public CodeBlockBuilder ScheduleAgent(decimal agentId, int scriptId)
        {
            this.ScheduleAgent(agentId, scriptId, 0);
            return this;
        }

        public CodeBlockBuilder ScheduleAgent(decimal agentId, int scriptId, int delay)
        {
            // All three values are turned into strings in the order script id, delay, agent id.
            // For example, agentId 12.5m, scriptId 7 and delay 0 give "7", "0", "12.5". No
            // BuildRoot lookup is made for the script id.
            AddStep(new UndefinedAction(AgentProcedureAction.ActionTypeEnum.ScheduleScript, scriptId.ToString(), delay.ToString(), agentId.ToString()));
            return this;
        }

        /// <summary>
        /// The variable name is wrapped in '#' characters, so "target" is passed as "#target#". The
        /// two other parameters are fixed at "0".
        /// </summary>
        public CodeBlockBuilder Call(String varName)
        {
            AddStep(new UndefinedAction(AgentProcedureAction.ActionTypeEnum.ExecuteScript, "#" + varName + "#", "0", "0"));
            return this;
        }

        /// <summary>
        /// Unlike Call(int), the id is written directly as text and is not looked up in BuildRoot.
        /// </summary>
        public CodeBlockBuilder CallExternal(int scriptId)
        {
            AddStep(new UndefinedAction(AgentProcedureAction.ActionTypeEnum.ExecuteScript, scriptId.ToString(), "0", "0"));
            return this;
        }

        /// <summary>
        /// The placeholder is created with this block's current mode and added like any step. It is
        /// then registered in BuildRoot under the given name, so it must run after a root is
        /// available.
        /// </summary>
        public CodeBlockBuilder PlaceHolder(String placeHolder)
        {
            PlaceHolder p = new PlaceHolder(this, OnFailure);
            AddStep(p);
            this.BuildRoot.AddPlaceHolder(placeHolder, p);
            return this;
        }

        protected internal Range CurrentRange
        {
            get { return currentRange; }
            set { currentRange = value; }
        }

        protected internal int SubCount
        {
            get { return subCount; }
            set { subCount = value; }
        }

        /// <summary>
        /// This returns the shared BuildRoot from any nesting depth. It does not check whether If
        /// or While blocks were left open.
        /// </summary>
        public BuildRoot EndScript()
        {
            log.Debug(ScriptChain + "EndScript");
            return BuildRoot;
        }

        /// <summary>
        /// Each read of this property constructs a new TemplateBuilder bound to this block.
        /// </summary>
        public TemplateBuilder Template
        {
            get
            {
                return new TemplateBuilder(this);
            }
        }

        /// <summary>
        /// This appends this block's steps to genBlock and appends any procedures produced by
        /// nested conditionals to scripts. The same scripts list it was given is returned.
        /// </summary>
        protected internal IList<AgentProcedure> GenerateChainedSubscripts(String root,
                                                                       IList<AgentProcedure> scripts,
                                                                       AgentProcedure thisAgentProcedure,
                                                                       IList<AgentProcedureAction> genBlock)
        {
            // Every conditional type starts at zero, so the first conditional of each type in this
            // block is numbered 1.
            IDictionary<ConditionalStatementType, int> csCount = new Dictionary<ConditionalStatementType, int>();
            foreach (ConditionalStatementType t in Enum.GetValues(typeof(ConditionalStatementType)))
            {
                csCount[t] = 0;
            }

            // Steps are visited in insertion order, so the numbering follows the order in which
            // the conditionals were added.
            foreach (AgentProcedureAction step in Steps)
            {
                if (step is ConditionalStatementAction)
                {
                    ConditionalStatementAction csa = (ConditionalStatementAction)step;
                    // The counter is incremented inside the expression before it is used. Trace
                    // for root "Main" with steps If, Log, If, While: the names become "Main/If_1",
                    // "Main/If_2" and "Main/While_1". Only conditionals receive numbers.
                    IList<AgentProcedure> generated = csa.Generate(root + "/" + csa.ConditionalType + "_" + (csCount[csa.ConditionalType] = csCount[csa.ConditionalType] + 1));
                    // Variables defined implicitly by the condition go into genBlock ahead of the
                    // conditional step itself. They are stamped with this procedure.
                    foreach (DefineVariableBaseAction a in csa.ConditionBuilder.ImplicitlyDefinedVars)
                    {
                        a.AgentProcedure = thisAgentProcedure;
                        genBlock.Add(a);
                    }
                    // Each generated procedure is added to the output list and registered with
                    // BuildRoot under the root subroutine's reserved range.
                    foreach (AgentProcedure ap in generated)
                    {
                        scripts.Add(ap);
                        this.BuildRoot.RegisterRangedScript(ap, this.RootSub.ReservedRange);
                    }
                }
                // Every step, including a conditional, is stamped with the procedure that owns it
                // and appended after any implicit definitions it brought.
                step.AgentProcedure = thisAgentProcedure;
                genBlock.Add(step);
            }
            return scripts;
        }

        /// <summary>
        /// This adds a generic action from a type and three text parameters, using the block's
        /// current failure mode.
        /// </summary>
        public CodeBlockBuilder UndefinedScriptAction(AgentProcedureAction.ActionTypeEnum actionType, String param1, String param2, String param3)
        {
            this.AddStep(new UndefinedAction(actionType, param1, param2, param3), this.OnFailure);
            return this;
        }

        /// <summary>
        /// This overload is the same, except the given mode decides only this step's
        /// continue-on-failure flag.
        /// </summary>
        public CodeBlockBuilder UndefinedScriptAction(AgentProcedureAction.ActionTypeEnum actionType, String param1, String param2, String param3, OnFailure onFailure)
        {
            this.AddStep(new UndefinedAction(actionType, param1, param2, param3), onFailure);
            return this;
        }

        /// <summary>
        /// This step takes no arguments. The pattern of a mode-default overload plus an explicit
        /// OnFailure overload repeats for each action below.
        /// </summary>
        public CodeBlockBuilder UseCredentials()
        {
            this.AddStep(new UseCredentialsAction(), this.OnFailure);
            return this;
        }

        public CodeBlockBuilder UseCredentials(OnFailure onFailure)
        {
            this.AddStep(new UseCredentialsAction(), onFailure);
            return this;
        }

        /// <summary>
        /// This overload takes a whole-number duration. The float overloads below pass a fractional
        /// duration to PauseAction instead.
        /// </summary>
        public CodeBlockBuilder Pause(int duration)
        {
            this.AddStep(new PauseAction(duration), this.OnFailure);
            return this;
        }

        public CodeBlockBuilder Pause(int duration, OnFailure onFailure)
        {
            this.AddStep(new PauseAction(duration), onFailure);
            return this;
        }

        public CodeBlockBuilder Pause(float duration)
        {
            this.AddStep(new PauseAction(duration), this.OnFailure);
            return this;
        }

        public CodeBlockBuilder Pause(float duration, OnFailure onFailure)
        {
            this.AddStep(new PauseAction(duration), onFailure);
            return this;
        }

        public CodeBlockBuilder GetUrl(String sourceUrl, String targetPath)
        {
            this.AddStep(new GetUrlAction(sourceUrl, targetPath), this.OnFailure);
            return this;
        }

        public CodeBlockBuilder GetUrl(String sourceUrl, String targetPath, OnFailure onFailure)
        {
            this.AddStep(new GetUrlAction(sourceUrl, targetPath), onFailure);
            return this;
        }

        /// <summary>
        /// The asynchronous flag goes to GetUrlAction. The two-path overloads leave that choice to
        /// GetUrlAction's own constructor.
        /// </summary>
        public CodeBlockBuilder GetUrl(String sourceUrl, String targetPath, bool asynchronous)
        {
            this.AddStep(new GetUrlAction(sourceUrl, targetPath, asynchronous), this.OnFailure);
            return this;
        }

        public CodeBlockBuilder GetUrl(String sourceUrl, String targetPath, bool asynchronous, OnFailure onFailure)
        {
            this.AddStep(new GetUrlAction(sourceUrl, targetPath, asynchronous), onFailure);
            return this;
        }

        public CodeBlockBuilder WriteFile(String sourcePath, String targetPath)
        {
            this.AddStep(new WriteFileAction(sourcePath, targetPath), this.OnFailure);
            return this;
        }

        public CodeBlockBuilder WriteFile(String sourcePath, String targetPath, OnFailure onFailure)
        {
            this.AddStep(new WriteFileAction(sourcePath, targetPath), onFailure);
            return this;
        }

        public CodeBlockBuilder DefineConstant(String variableName, String value)
        {
            this.AddStep(new DefineConstantAction(variableName, value), this.OnFailure);
            return this;
        }

        public CodeBlockBuilder DefineConstant(String variableName, String value, OnFailure onFailure)
        {
            this.AddStep(new DefineConstantAction(variableName, value), onFailure);
            return this;
        }

        /// <summary>
        /// This form names a variable along with the command. The single-argument form further down
        /// constructs the action from the command alone.
        /// </summary>
        public CodeBlockBuilder ExecuteSqlCommand(String variableName, String sqlCommand)
        {
            this.AddStep(new ExecuteSqlCommandAction(variableName, sqlCommand), this.OnFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteSqlCommand(String variableName, String sqlCommand, OnFailure onFailure)
        {
            this.AddStep(new ExecuteSqlCommandAction(variableName, sqlCommand), onFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteSqlCommand(String sqlCommand)
        {
            this.AddStep(new ExecuteSqlCommandAction(sqlCommand), this.OnFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteSqlCommand(String sqlCommand, OnFailure onFailure)
        {
            this.AddStep(new ExecuteSqlCommandAction(sqlCommand), onFailure);
            return this;
        }

        /// <summary>
        /// RunAs and Continue are forwarded as given. The two-string overloads leave those settings
        /// to ExecuteFileAction.
        /// </summary>
        public CodeBlockBuilder ExecuteFile(String fileName, String arguments, RunAs runAs, Pridavex.VSA2.ScriptBuilding.Actions.Continue cont)
        {
            this.AddStep(new ExecuteFileAction(fileName, arguments, runAs, cont), this.OnFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteFile(String fileName, String arguments, RunAs runAs, Pridavex.VSA2.ScriptBuilding.Actions.Continue cont, OnFailure onFailure)
        {
            this.AddStep(new ExecuteFileAction(fileName, arguments, runAs, cont), onFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteFile(String fileName, String arguments)
        {
            this.AddStep(new ExecuteFileAction(fileName, arguments), this.OnFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteFile(String fileName, String arguments, OnFailure onFailure)
        {
            this.AddStep(new ExecuteFileAction(fileName, arguments), onFailure);
            return this;
        }

        /// <summary>
        /// This overload passes a RunAs value. The single-string overload lets
        /// ExecuteShellCommandAction decide.
        /// </summary>
        public CodeBlockBuilder ExecuteShellCommand(String cmd, RunAs runas)
        {
            this.AddStep(new ExecuteShellCommandAction(cmd, runas), this.OnFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteShellCommand(String cmd, RunAs runas, OnFailure onFailure)
        {
            this.AddStep(new ExecuteShellCommandAction(cmd, runas), onFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteShellCommand(String cmd)
        {
            this.AddStep(new ExecuteShellCommandAction(cmd), this.OnFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteShellCommand(String cmd, OnFailure onFailure)
        {
            this.AddStep(new ExecuteShellCommandAction(cmd), onFailure);
            return this;
        }

        public CodeBlockBuilder CollectAuditInfo()
        {
            this.AddStep(new CollectAuditInfoAction(), this.OnFailure);
            return this;
        }

        public CodeBlockBuilder CollectAuditInfo(OnFailure onFailure)
        {
            this.AddStep(new CollectAuditInfoAction(), onFailure);
            return this;
        }

        /// <summary>
        /// There are three shapes: a string value with an explicit value type, an int value, and a
        /// string value with no type.
        /// </summary>
        public CodeBlockBuilder SetRegistryValue(String regKey, String value, SetRegistryValueAction.ValueTypeEnum valueType)
        {
            this.AddStep(new SetRegistryValueAction(regKey, value, valueType), this.OnFailure);
            return this;
        }

        public CodeBlockBuilder SetRegistryValue(String regKey, String value, SetRegistryValueAction.ValueTypeEnum valueType, OnFailure onFailure)
        {
            this.AddStep(new SetRegistryValueAction(regKey, value, valueType), onFailure);
            return this;
        }

        public CodeBlockBuilder SetRegistryValue(String regKey, int value)
        {
            this.AddStep(new SetRegistryValueAction(regKey, value), this.OnFailure);
            return this;
        }

        public CodeBlockBuilder SetRegistryValue(String regKey, int value, OnFailure onFailure)
        {
            this.AddStep(new SetRegistryValueAction(regKey, value), onFailure);
            return this;
        }

        public CodeBlockBuilder SetRegistryValue(String regKey, String value)
        {
            this.AddStep(new SetRegistryValueAction(regKey, value), this.OnFailure);
            return this;
        }

        public CodeBlockBuilder SetRegistryValue(String regKey, String value, OnFailure onFailure)
        {
            this.AddStep(new SetRegistryValueAction(regKey, value), onFailure);
            return this;
        }

        /// <summary>
        /// This uses the one-argument AddStep, which resolves to the block's current mode the same
        /// way the explicit this.OnFailure calls do.
        /// </summary>
        public CodeBlockBuilder DeleteRegistryValue(String regKey)
        {
            this.AddStep(new DeleteRegistryValueAction(regKey));
            return this;
        }

        public CodeBlockBuilder DeleteRegistryValue(String regKey, OnFailure onFailure)
        {
            this.AddStep(new DeleteRegistryValueAction(regKey), onFailure);
            return this;
        }

        /// <summary>
        /// The key path is passed through unchanged. Failure handling follows the same rules as
        /// DeleteRegistryValue.
        /// </summary>
        public CodeBlockBuilder DeleteRegistryKey(String regKey)
        {
            this.AddStep(new DeleteRegistryKeyAction(regKey));
            return this;
        }

        public CodeBlockBuilder DeleteRegistryKey(String regKey, OnFailure onFailure)
        {
            this.AddStep(new DeleteRegistryKeyAction(regKey), onFailure);
            return this;
        }

        public CodeBlockBuilder DeleteFile(String targetPath)
        {
            this.AddStep(new DeleteFileAction(targetPath), this.OnFailure);
            return this;
        }

        public CodeBlockBuilder DeleteFile(String targetPath, OnFailure onFailure)
        {
            this.AddStep(new DeleteFileAction(targetPath), onFailure);
            return this;
        }

        /// <summary>
        /// Each Define overload below passes the variable name and any key straight to its action.
        /// </summary>
        public CodeBlockBuilder DefineAgentTempDirectoryPath(String variableName)
        {
            this.AddStep(new DefineAgentTempDirectoryPathAction(variableName), this.OnFailure);
            return this;
        }

        public CodeBlockBuilder DefineAgentTempDirectoryPath(String variableName, OnFailure onFailure)
        {
            this.AddStep(new DefineAgentTempDirectoryPathAction(variableName), onFailure);
            return this;
        }

        public CodeBlockBuilder DefineAgentInstallDirectoryPath(String variableName)
        {
            this.AddStep(new DefineAgentInstallDirectoryPathAction(variableName), this.OnFailure);
            return this;
        }

        public CodeBlockBuilder DefineAgentInstallDirectoryPath(String variableName, OnFailure onFailure)
        {
            this.AddStep(new DefineAgentInstallDirectoryPathAction(variableName), onFailure);
            return this;
        }

        public CodeBlockBuilder DefineAgentName(String variableName)
        {
            this.AddStep(new DefineAgentNameAction(variableName), this.OnFailure);
            return this;
        }

        public CodeBlockBuilder DefineAgentName(String variableName, OnFailure onFailure)
        {
            this.AddStep(new DefineAgentNameAction(variableName), onFailure);
            return this;
        }

        public CodeBlockBuilder DefineRegistryValue(String variableName, String regKey)
        {
            this.AddStep(new DefineRegistryValueAction(variableName, regKey), this.OnFailure);
            return this;
        }

        public CodeBlockBuilder DefineRegistryValue(String variableName, String regKey, OnFailure onFailure)
        {
            this.AddStep(new DefineRegistryValueAction(variableName, regKey), onFailure);
            return this;
        }

        /// <summary>
        /// The target is passed as an AgentProcedure object, so no lookup by id through BuildRoot
        /// happens here, unlike Call(int).
        /// </summary>
        public CodeBlockBuilder ExecuteScript(AgentProcedure targetAgentProcedure)
        {
            this.AddStep(new ExecuteScriptAction(targetAgentProcedure), this.OnFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteScript(AgentProcedure targetAgentProcedure, OnFailure onFailure)
        {
            this.AddStep(new ExecuteScriptAction(targetAgentProcedure), onFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteScript(AgentProcedure targetAgentProcedure, float delay, ExecuteScriptAction.DelayUnitEnum delayUnit)
        {
            this.AddStep(new ExecuteScriptAction(targetAgentProcedure, delay, delayUnit), this.OnFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteScript(AgentProcedure targetAgentProcedure, float delay, ExecuteScriptAction.DelayUnitEnum delayUnit, OnFailure onFailure)
        {
            this.AddStep(new ExecuteScriptAction(targetAgentProcedure, delay, delayUnit), onFailure);
            return this;
        }

        /// <summary>
        /// The delay comes from a string rather than a number and is forwarded unchanged with its
        /// unit.
        /// </summary>
        public CodeBlockBuilder ExecuteScript(AgentProcedure targetAgentProcedure, String delayVariable, ExecuteScriptAction.DelayUnitEnum delayUnit)
        {
            this.AddStep(new ExecuteScriptAction(targetAgentProcedure, delayVariable, delayUnit), this.OnFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteScript(AgentProcedure targetAgentProcedure, String delayVariable, ExecuteScriptAction.DelayUnitEnum delayUnit, OnFailure onFailure)
        {
            this.AddStep(new ExecuteScriptAction(targetAgentProcedure, delayVariable, delayUnit), onFailure);
            return this;
        }

        public CodeBlockBuilder ScheduleScript(decimal agentId, AgentProcedure agentProcedure, int minutesDelay)
        {
            this.AddStep(new ScheduleScriptAction(agentId, agentProcedure, minutesDelay), this.OnFailure);
            return this;
        }

        public CodeBlockBuilder ScheduleScript(decimal agentId, AgentProcedure agentProcedure, int minutesDelay, OnFailure onFailure)
        {
            this.AddStep(new ScheduleScriptAction(agentId, agentProcedure, minutesDelay), onFailure);
            return this;
        }

        /// <summary>
        /// This overload omits minutesDelay, so the delay is left to ScheduleScriptAction's
        /// two-argument constructor.
        /// </summary>
        public CodeBlockBuilder ScheduleScript(decimal agentId, AgentProcedure agentProcedure)
        {
            this.AddStep(new ScheduleScriptAction(agentId, agentProcedure), this.OnFailure);
            return this;
        }

        public CodeBlockBuilder ScheduleScript(decimal agentId, AgentProcedure agentProcedure, OnFailure onFailure)
        {
            this.AddStep(new ScheduleScriptAction(agentId, agentProcedure), onFailure);
            return this;
        }

        /// <summary>
        /// The executeAsUser and waitForCompletion flags are forwarded. The two-string overloads
        /// leave them to ExecuteDLLAction.
        /// </summary>
        public CodeBlockBuilder ExecuteDLL(String fileName, String arguments, bool executeAsUser, bool waitForCompletion)
        {
            this.AddStep(new ExecuteDLLAction(fileName, arguments, executeAsUser, waitForCompletion), this.OnFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteDLL(String fileName, String arguments, bool executeAsUser, bool waitForCompletion, OnFailure onFailure)
        {
            this.AddStep(new ExecuteDLLAction(fileName, arguments, executeAsUser, waitForCompletion), onFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteDLL(String filename, String arguments)
        {
            this.AddStep(new ExecuteDLLAction(filename, arguments), this.OnFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteDLL(String filename, String arguments, OnFailure onFailure)
        {
            this.AddStep(new ExecuteDLLAction(filename, arguments), onFailure);
            return this;
        }

        #region WriteDirectory
        /// <summary>
        /// Source and target paths are forwarded unchanged to WriteDirectoryAction, under the
        /// block's current mode.
        /// </summary>
        public CodeBlockBuilder WriteDirectory(String sourcePath, String targetPath)
        {
            this.AddStep(new WriteDirectoryAction(sourcePath, targetPath), this.OnFailure);
            return this;
        }

        public CodeBlockBuilder WriteDirectory(String sourcePath, String targetPath, OnFailure onFailure)
        {
            this.AddStep(new WriteDirectoryAction(sourcePath, targetPath), onFailure);
            return this;
        }
        #endregion

        #region WriteLog
        /// <summary>
        /// The message goes to WriteLogEntryAction. Only this step uses the given mode.
        /// </summary>
        public CodeBlockBuilder Log(String message, OnFailure onFailure)
        {
            this.AddStep(new WriteLogEntryAction(message), onFailure);
            return this;
        }

        /// <summary>
        /// This logs with the block's current mode, like the other overloads that take no OnFailure
        /// argument.
        /// </summary>
        public CodeBlockBuilder Log(String message)
        {
            this.AddStep(new WriteLogEntryAction(message), this.OnFailure);
            return this;
        }
        #endregion
    }
}
