/*
 * A fluent builder that collects script actions into one block's step list and links blocks into
 * nested If, Else and While trees. Each action method builds an action and passes it to AddStep,
 * with either an explicit failure mode or the block's current OnFailure, then returns the same
 * builder so calls chain. If and While append a ConditionalStatement as a step and return its body
 * builder. Else, EndIf and EndWhile walk back through ParentConditionTree and throw when the
 * current BlockType does not fit. After building, GenerateChainedSubscripts turns the steps into a
 * flat action list plus generated sub-scripts, which it registers with BuildRoot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using log4net;
using Pridavex.Model.Scripting;
using Pridavex.Model.Scripting.Builder;

namespace Pridavex.Model.Scripting.Builder
{
    public class CodeBlockBuilder
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(CodeBlockBuilder));

        /// <summary>
        /// Failure mode applied by every overload without an explicit OnFailure; it is read at each
        /// call, so ErrorTrappingOff/On affect only steps added afterwards.
        /// </summary>
        private OnFailure errorTrapping = OnFailure.Error;

        private int firstSubId = -1;
        private ConditionalStatement parent;
        /// <summary>
        /// Ordered steps of this block; nested conditionals are stored here as single
        /// ConditionalStatement entries whose bodies live in their own builders.
        /// </summary>
        private IList<ScriptAction> steps = new List<ScriptAction>();
        private BlockType blockType;
        private int subCount;

        private Range currentRange;
        private Subroutine rootSub;

        private Script _Script;

        /// <summary>
        /// Uses the block's current OnFailure, read at call time.
        /// </summary>
        public CodeBlockBuilder UndefinedScriptAction(ScriptAction.ActionTypeEnum actionType, string param1, string param2, string param3)
        {
            AddStep(new UndefinedScriptAction(actionType, param1, param2, param3), OnFailure);
            return this;
        }

        public CodeBlockBuilder UndefinedScriptAction(ScriptAction.ActionTypeEnum actionType, string param1, string param2, string param3, OnFailure onFailure) {
            AddStep(new UndefinedScriptAction(actionType, param1, param2, param3), onFailure);
            return this;
        }

        /// <summary>
        /// A step given by its raw action type number.
        /// </summary>
        public CodeBlockBuilder UndefinedScriptAction(int actionType, string param1, string param2, string param3)
        {
            // The number is cast straight to the enum with no range check, so a value outside
            // ActionTypeEnum is still stored.
            return UndefinedScriptAction((ScriptAction.ActionTypeEnum)actionType, param1, param2, param3);
        }

        public CodeBlockBuilder UseCredentials() {
            AddStep(new UseCredentials(), OnFailure);
            return this;
        }

        public CodeBlockBuilder UseCredentials(OnFailure onFailure) {
            AddStep(new UseCredentials(), onFailure);
            return this;
        }

        public CodeBlockBuilder Pause(int duration)
        {
            AddStep(new Pause(duration), OnFailure);
            return this;
        }

        public CodeBlockBuilder Pause(int duration, OnFailure onFailure)
        {
            AddStep(new Pause(duration), onFailure);
            return this;
        }

        /// <summary>
        /// Math.Round uses banker's rounding by default, so 2.5 becomes 2 and 3.5 becomes 4 before
        /// the cast to int.
        /// </summary>
        public CodeBlockBuilder Pause(float duration)
        {
            AddStep(new Pause((int)Math.Round(duration)), OnFailure);
            return this;
        }

        public CodeBlockBuilder Pause(float duration, OnFailure onFailure)
        {
            AddStep(new Pause((int)Math.Round(duration)), onFailure);
            return this;
        }

        public CodeBlockBuilder GetUrl(string sourceUrl, string targetPath)
        {
            AddStep(new GetUrl(sourceUrl, targetPath), OnFailure);
            return this;
        }

        public CodeBlockBuilder GetUrl(string sourceUrl, string targetPath, OnFailure onFailure)
        {
            AddStep(new GetUrl(sourceUrl, targetPath), onFailure);
            return this;
        }

        public CodeBlockBuilder WriteFile(string sourcePath, string targetPath)
        {
            AddStep(new WriteFile(sourcePath, targetPath), OnFailure);
            return this;
        }

        public CodeBlockBuilder WriteFile(string sourcePath, string targetPath, OnFailure onFailure)
        {
            AddStep(new WriteFile(sourcePath, targetPath), onFailure);
            return this;
        }

        public CodeBlockBuilder DefineConstant(string variableName, string value)
        {
            AddStep(new DefineConstant(variableName, value), OnFailure);
            return this;
        }

        public CodeBlockBuilder DefineConstant(string variableName, string value, OnFailure onFailure)
        {
            AddStep(new DefineConstant(variableName, value), onFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteSqlCommand(string variableName, string sqlCommand)
        {
            AddStep(new ExecuteSqlCommand(variableName, sqlCommand), OnFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteSqlCommand(string variableName, string sqlCommand, OnFailure onFailure)
        {
            AddStep(new ExecuteSqlCommand(variableName, sqlCommand), onFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteSqlCommand(string sqlCommand)
        {
            AddStep(new ExecuteSqlCommand(sqlCommand), OnFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteSqlCommand(string sqlCommand, OnFailure onFailure)
        {
            AddStep(new ExecuteSqlCommand(sqlCommand), onFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteFile(string fileName, string arguments, RunAs runAs, Continue cont)
        {
            AddStep(new ExecuteFile(fileName, arguments, runAs, cont), OnFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteFile(string fileName, string arguments, RunAs runAs, Continue cont, OnFailure onFailure)
        {
            AddStep(new ExecuteFile(fileName, arguments, runAs, cont), onFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteFile(string fileName, string arguments)
        {
            AddStep(new ExecuteFile(fileName, arguments), OnFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteFile(string fileName, string arguments, OnFailure onFailure)
        {
            AddStep(new ExecuteFile(fileName, arguments), onFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteShellCommand(string cmd, RunAs runas)
        {
            AddStep(new ExecuteShellCommand(cmd, runas), OnFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteShellCommand(string cmd, RunAs runas, OnFailure onFailure)
        {
            AddStep(new ExecuteShellCommand(cmd, runas), onFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteShellCommand(string cmd)
        {
            AddStep(new ExecuteShellCommand(cmd), OnFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteShellCommand(string cmd, OnFailure onFailure)
        {
            AddStep(new ExecuteShellCommand(cmd), onFailure);
            return this;
        }

        public CodeBlockBuilder CollectAuditInfo()
        {
            AddStep(new CollectAuditInfo(), OnFailure);
            return this;
        }

        public CodeBlockBuilder CollectAuditInfo(OnFailure onFailure)
        {
            AddStep(new CollectAuditInfo(), onFailure);
            return this;
        }

        public CodeBlockBuilder SetRegistryValue(string regKey, string value, SetRegistryValue.ValueTypeEnum valueType)
        {
            AddStep(new SetRegistryValue(regKey, value, valueType), OnFailure);
            return this;
        }

        public CodeBlockBuilder SetRegistryValue(string regKey, string value, SetRegistryValue.ValueTypeEnum valueType, OnFailure onFailure)
        {
            AddStep(new SetRegistryValue(regKey, value, valueType), onFailure);
            return this;
        }

        public CodeBlockBuilder SetRegistryValue(string regKey, int value)
        {
            AddStep(new SetRegistryValue(regKey, value), OnFailure);
            return this;
        }

        public CodeBlockBuilder SetRegistryValue(string regKey, int value, OnFailure onFailure)
        {
            AddStep(new SetRegistryValue(regKey, value), onFailure);
            return this;
        }

        public CodeBlockBuilder SetRegistryValue(string regKey, string value)
        {
            AddStep(new SetRegistryValue(regKey, value), OnFailure);
            return this;
        }

        public CodeBlockBuilder SetRegistryValue(string regKey, string value, OnFailure onFailure)
        {
            AddStep(new SetRegistryValue(regKey, value), onFailure);
            return this;
        }

        public CodeBlockBuilder DeleteRegistryValue(string regKey)
        {
            // Goes through the single-argument AddStep, which likewise applies the current
            // OnFailure.
            AddStep(new DeleteRegistryValue(regKey));
            return this;
        }

        public CodeBlockBuilder DeleteRegistryValue(string regKey, OnFailure onFailure)
        {
            AddStep(new DeleteRegistryValue(regKey), onFailure);
            return this;
        }

        public CodeBlockBuilder DeleteFile(string targetPath)
        {
            AddStep(new DeleteFile(targetPath), OnFailure);
            return this;
        }

        public CodeBlockBuilder DeleteFile(string targetPath, OnFailure onFailure)
        {
            AddStep(new DeleteFile(targetPath), onFailure);
            return this;
        }

        public CodeBlockBuilder DefineAgentTempDirectoryPath(string variableName)
        {
            AddStep(new DefineAgentTempDirectoryPath(variableName), OnFailure);
            return this;
        }

        public CodeBlockBuilder DefineAgentTempDirectoryPath(string variableName, OnFailure onFailure)
        {
            AddStep(new DefineAgentTempDirectoryPath(variableName), onFailure);
            return this;
        }

        public CodeBlockBuilder DefineAgentInstallDirectoryPath(string variableName)
        {
            AddStep(new DefineAgentInstallDirectoryPath(variableName), OnFailure);
            return this;
        }

        public CodeBlockBuilder DefineAgentInstallDirectoryPath(string variableName, OnFailure onFailure)
        {
            AddStep(new DefineAgentInstallDirectoryPath(variableName), onFailure);
            return this;
        }

        public CodeBlockBuilder DefineAgentName(string variableName)
        {
            AddStep(new DefineAgentName(variableName), OnFailure);
            return this;
        }

        public CodeBlockBuilder DefineAgentName(string variableName, OnFailure onFailure)
        {
            AddStep(new DefineAgentName(variableName), onFailure);
            return this;
        }

        public CodeBlockBuilder DefineRegistryValue(string variableName, string regKey)
        {
            AddStep(new DefineRegistryValue(variableName, regKey), OnFailure);
            return this;
        }

        public CodeBlockBuilder DefineRegistryValue(string variableName, string regKey, OnFailure onFailure)
        {
            AddStep(new DefineRegistryValue(variableName, regKey), onFailure);
            return this;
        }


        public CodeBlockBuilder ExecuteScript(Script targetScript)
        {
            AddStep(new ExecuteScript(targetScript), OnFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteScript(Script targetScript, OnFailure onFailure)
        {
            AddStep(new ExecuteScript(targetScript), onFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteScript(Script targetScript, float delay, ExecuteScript.DelayUnitEnum delayUnit)
        {
            AddStep(new ExecuteScript(targetScript, delay, delayUnit), OnFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteScript(Script targetScript, float delay, ExecuteScript.DelayUnitEnum delayUnit, OnFailure onFailure)
        {
            AddStep(new ExecuteScript(targetScript, delay, delayUnit), onFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteScript(Script targetScript, string delayVariable, ExecuteScript.DelayUnitEnum delayUnit)
        {
            AddStep(new ExecuteScript(targetScript, delayVariable, delayUnit), OnFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteScript(Script targetScript, string delayVariable, ExecuteScript.DelayUnitEnum delayUnit, OnFailure onFailure)
        {
            AddStep(new ExecuteScript(targetScript, delayVariable, delayUnit), onFailure);
            return this;
        }

        public CodeBlockBuilder ScheduleScript(Agent agent, Script script, int minutesDelay)
        {
            AddStep(new ScheduleScript(agent, script, minutesDelay), OnFailure);
            return this;
        }

        public CodeBlockBuilder ScheduleScript(Agent agent, Script script, int minutesDelay, OnFailure onFailure)
        {
            AddStep(new ScheduleScript(agent, script, minutesDelay), onFailure);
            return this;
        }

        public CodeBlockBuilder ScheduleScript(Agent agent, Script script)
        {
            AddStep(new ScheduleScript(agent, script), OnFailure);
            return this;
        }

        public CodeBlockBuilder ScheduleScript(Agent agent, Script script, OnFailure onFailure)
        {
            AddStep(new ScheduleScript(agent, script), onFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteDLL(string fileName, string arguments, bool executeAsUser, bool waitForCompletion)
        {
            AddStep(new ExecuteDLL(fileName, arguments, executeAsUser, waitForCompletion), OnFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteDLL(string fileName, string arguments, bool executeAsUser, bool waitForCompletion, OnFailure onFailure)
        {
            AddStep(new ExecuteDLL(fileName, arguments, executeAsUser, waitForCompletion), onFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteDLL(string filename, string arguments)
        {
            AddStep(new ExecuteDLL(filename, arguments), OnFailure);
            return this;
        }

        public CodeBlockBuilder ExecuteDLL(string filename, string arguments, OnFailure onFailure)
        {
            AddStep(new ExecuteDLL(filename, arguments), onFailure);
            return this;
        }

        public CodeBlockBuilder WriteDirectory(string sourcePath, string targetPath)
        {
            AddStep(new WriteDirectory(sourcePath, targetPath), OnFailure);
            return this;
        }

        public CodeBlockBuilder WriteDirectory(string sourcePath, string targetPath, OnFailure onFailure)
        {
            AddStep(new WriteDirectory(sourcePath, targetPath), onFailure);
            return this;
        }


        /// <summary>
        /// Leaves blockType at the enum's default value; the BlockType checks in Else, EndIf and
        /// EndWhile compare against it.
        /// </summary>
        public CodeBlockBuilder(ConditionalStatement parent, OnFailure errorTrapping, Range range)
        {
            // With a null parent rootSub stays null, so BuildRoot, Call(int), DoLater and
            // PlaceHolder dereference null unless the virtual RootSub is overridden.
            if (parent != null)
                this.rootSub = parent.RootSub;
            this.errorTrapping = errorTrapping;
            this.parent = parent;
            this.currentRange = range;

        }

        public CodeBlockBuilder(BlockType blockType, ConditionalStatement parent, OnFailure errorTrapping, Range range)
        {
            if (parent != null)
                this.rootSub = parent.RootSub;
            this.blockType = blockType;
            this.errorTrapping = errorTrapping;
            this.parent = parent;
            this.currentRange = range;

        }

        protected internal Script Script
        {
            get { return _Script; }
            set { _Script = value; }
        }

        protected internal virtual Subroutine RootSub
        {
            get { return rootSub; }
        }

        protected internal BuildRoot BuildRoot
        {
            // Resolved through RootSub each time, so it follows whatever root subroutine the block
            // belongs to.
            get { return this.RootSub.BuildRoot; }
        }

        protected internal IList<ScriptAction> Steps
        {
            get { return steps; }
            // Replacing the list drops steps added so far; later AddStep calls append to the new
            // list.
            set { steps = value; }
        }

        protected internal BlockType BlockType
        {
            get { return this.blockType; }
        }

        protected internal ConditionalStatement ParentConditionTree
        {
            get { return parent; }
        }

        protected internal OnFailure OnFailure
        {
            get { return errorTrapping; }
            set { errorTrapping = value; }
        }

        protected internal string ScriptChain
        {
            // Builds a debug prefix from the root block down to this one by walking parent
            // builders and prepending each BlockType. For a Then block whose parent builder is a
            // Sub with no parent, the loop produces "Then ", then " => Then ", then "Sub  => Then
            // ", and the suffix gives "Sub  => Then :  ".
            get
            {
                var sb = this;
                var sbuilder = new StringBuilder();
                while (sb != null)
                {
                    string self = sb.BlockType.ToString() + " ";  
                    sbuilder.Insert(0, self);
                    if (sb.ParentConditionTree != null)
                    {
                        sbuilder.Insert(0, " => ");
                    }
                    // Stops at a block with no ParentConditionTree, which ends the walk at the
                    // outermost builder.
                    sb = (sb.ParentConditionTree == null) ? null : sb.ParentConditionTree.ParentCodeBlockBuilder;
                }
                sbuilder.Append(":  ");
                return sbuilder.ToString();
            }
        }


        /// <summary>
        /// The ConditionalStatement gets this builder as its parent and is added with the current
        /// OnFailure. The returned DoBlock becomes the target of following calls until EndIf or
        /// EndWhile climbs back out.
        /// </summary>
        protected CodeBlockBuilder CreateCS(ConditionalStatementType t, ConditionBuilder builder)
        {
            var cs = new ConditionalStatement(t, this, builder);
            AddStep(cs);
            return cs.DoBlock;
        }

        public CodeBlockBuilder If(ConditionBuilder ifBuilder)
        {
            log.Debug(ScriptChain + "If");
            return CreateCS(ConditionalStatementType.If, ifBuilder);
        }

        public CodeBlockBuilder Else
        {
            get
            {
                log.Debug(ScriptChain + "Else");
                // Else is only reachable from a Then block in practice: the while, else and
                // subroutine-root cases throw, and any other type goes to the parent's ElseBlock.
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
                // Switches to the sibling else branch of the same conditional, not to a new
                // conditional.
                return ParentConditionTree.ElseBlock;
            }
        }

        public CodeBlockBuilder EndIf
        {
            get
            {
                log.Debug(ScriptChain + "EndIf");
                // Both the Then and the Else branch may close the If; either way control returns
                // to the builder that called If.
                if ((this.BlockType != BlockType.Then) && (this.BlockType != BlockType.Else))
                {
                    throw new Exception("There is no matching If for this EndIf");
                }
                return ParentConditionTree.ParentCodeBlockBuilder;
            }
        }


        public CodeBlockBuilder While(ConditionBuilder builder)
        {
            return CreateCS(ConditionalStatementType.While, builder);
        }

        public CodeBlockBuilder EndWhile
        {
            get
            {
                // Only a WhileLoop body can close the loop; EndWhile from a Then or Else block
                // throws even when a While encloses it further up.
                if (this.BlockType != BlockType.WhileLoop)
                {
                    throw new Exception("EndWhile without a matching While.");
                }
                return ParentConditionTree.ParentCodeBlockBuilder;
            }
        }


        /// <summary>
        /// Virtual, so a subclass can intercept every step; the explicit-OnFailure methods call the
        /// two-argument overload directly and bypass this one.
        /// </summary>
        public virtual CodeBlockBuilder AddStep(ScriptAction step)
        {
            AddStep(step, this.OnFailure);
            return this;
        }

        /// <summary>
        /// Ignore, IgnoreAndContinue and IgnoreNonZeroExitCode continue after a failing step; Error,
        /// Break and FollowOnFailureExitPath stop the procedure on failure.
        /// </summary>
        protected internal static bool ContinuesOnFailure(OnFailure onFailure)
        {
            return onFailure == OnFailure.Ignore || onFailure == OnFailure.IgnoreAndContinue || onFailure == OnFailure.IgnoreNonZeroExitCode;
        }

        /// <summary>
        /// Only the boolean ContinueOnFailure is stored on the step, so Error, Break and
        /// FollowOnFailureExitPath are not told apart here. The count in the log is the new step's
        /// 1-based position.
        /// </summary>
        public virtual CodeBlockBuilder AddStep(ScriptAction step, OnFailure onFailure)
        {
            step.ContinueOnFailure = ContinuesOnFailure(onFailure);
            steps.Add(step);
            log.Debug(ScriptChain + " MoveNext " + steps.Count + ": " + step);
            return this;
        }


        public CodeBlockBuilder DoNothing()
        {
            return this;
        }

        /// <summary>
        /// The returned SetVar is bound to this builder; its To call adds the step here and hands
        /// back a builder, as SetDriverVars relies on.
        /// </summary>
        public SetVar SetVar(string varName)
        {
            return new SetVar(this, varName);
        }

        /// <summary>
        /// Changes only the default for later steps; steps already added keep their
        /// ContinueOnFailure flag.
        /// </summary>
        public CodeBlockBuilder ErrorTrappingOff()
        {
            this.OnFailure = OnFailure.Ignore;
            return this;
        }

        public CodeBlockBuilder ErrorTrappingOn()
        {
            this.OnFailure = OnFailure.Error;
            return this;
        }

        public CodeBlockBuilder Call(int scriptId)
        {
            // The target script is looked up through BuildRoot while building, so scriptId must
            // already be known there.
            AddStep(new ExecuteScript(this.BuildRoot.GetScript(scriptId)));
            return this;
        }

        public CodeBlockBuilder DoLater(int scriptId, float delay, ExecuteScript.DelayUnitEnum delayUnit)
        {
            AddStep(new ExecuteScript(this.BuildRoot.GetScript(scriptId), delay, delayUnit));
            return this;
        }

        public CodeBlockBuilder DoLater(int scriptId, string delay, ExecuteScript.DelayUnitEnum delayUnit)
        {
            AddStep(new ExecuteScript(this.BuildRoot.GetScript(scriptId), delay, delayUnit));
            return this;
        }


        /// <summary>
        /// Same as the three-argument form with a delay of 0.
        /// </summary>
        public CodeBlockBuilder ScheduleAgent(Agent agent, int scriptId)
        {
            ScheduleAgent(agent, scriptId, 0);
            return this;
        }


        public CodeBlockBuilder ScheduleAgent(Agent agent, int scriptId, int delay)
        {
            // taskparam1=<ScriptId>  taskaram2=<Minutes until running start>  taskparam3=<agent id>
            AddStep(new UndefinedScriptAction(ScriptAction.ActionTypeEnum.ScheduleScript, scriptId.ToString(), delay.ToString(), agent.Id.ToString()));
            return this;
        }



        public CodeBlockBuilder Call(string varName)
        {
            // Wraps the name in '#' the same way the driver paths below refer to agentTempDir and
            // agentInstallDir; for "target" the first param is "#target#".
            AddStep(new UndefinedScriptAction(ScriptAction.ActionTypeEnum.ExecuteScript, "#" + varName + "#", "0", "0"));
            return this;
        }



        public CodeBlockBuilder CallExternal(int scriptId)
        {
            // Unlike Call(int), the id is written as text without a BuildRoot lookup.
            AddStep(new UndefinedScriptAction(ScriptAction.ActionTypeEnum.ExecuteScript, scriptId.ToString(), "0", "0"));
            return this;
        }

        public CodeBlockBuilder PlaceHolder(string placeHolder)
        {
            // The placeholder captures the current OnFailure. It is added as a step here and also
            // registered under its name in BuildRoot.
            PlaceHolder up = new PlaceHolder(this, this.OnFailure);
            AddStep(up);
            this.BuildRoot.AddPlaceHolder(placeHolder, up);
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
        /// Does not close open If or While blocks; it returns to the root builder from any depth.
        /// </summary>
        public BuildRoot EndSub()
        {
            log.Debug(ScriptChain + "EndSub");
            return BuildRoot;
        }

        public TemplateBuilder Template
        {
            // Each access creates a fresh TemplateBuilder over this block.
            get { return new TemplateBuilder(this); }
        }

        protected internal IList<Script> GenerateChainedSubscripts(string root, IList<Script> scripts, Script thisScript, IList<ScriptAction> genBlock)
        {
            // Numbers conditionals per type, starting at 0 for every enum value, so the first If
            // is named root + "/If_1", the next "/If_2", and the first While "/While_1".
            IDictionary<ConditionalStatementType, int> counter = new Dictionary<ConditionalStatementType, int>();
            foreach (ConditionalStatementType t  in Enum.GetValues(typeof(ConditionalStatementType)))
            {
                counter[t] = 0;
            }
            // Each step is tagged with thisScript and copied into genBlock in order. Conditionals
            // also add their generated sub-scripts to scripts and register them against the root
            // subroutine's ReservedRange.
            foreach (ScriptAction a  in Steps)
            {
                ConditionalStatement cs;
                if (a is ConditionalStatement)
                {
                    cs = a as ConditionalStatement;
                    IList<Script> generatedSubScripts = cs.Generate(root + "/" + cs.ConditionalType + "_" + ++counter[cs.ConditionalType]);
                    // Variables the condition defines implicitly go into genBlock before the
                    // conditional itself, so they are set before its test runs.
                    foreach (DefineVariableBase def  in cs.ConditionBuilder.ImplicitlyDefinedVars)
                    {
                        def.Script = thisScript;
                        genBlock.Add(def);
                    }
                    foreach (Script sub  in generatedSubScripts)
                    {
                        scripts.Add(sub);
                        this.BuildRoot.RegisterRangedScript(sub, this.RootSub.ReservedRange);
                    }
                }
                a.Script = thisScript;
                genBlock.Add(a);
            }
            // The same list that was passed in is extended and returned.
            return scripts;
        }

        public CodeBlockBuilder IfDriverExists()
        {
            // Opens an If block; the caller must close it with EndIf. The path uses
            // #agentInstallDir#, so SetDriverVars has to run first.
            return If(Is.FileAt("\"#agentInstallDir#\\ExtDlls\\Driver.dll\""));
        }

        public CodeBlockBuilder SetDriverVars()
        {
            // Defines the agentTempDir and agentInstallDir variables that the #...# references in
            // the driver methods below use.
            return
            SetVar("agentTempDir").To(Get.TempDir()).
            SetVar("agentInstallDir").To(Get.InstallDir());
        }

        public CodeBlockBuilder WriteDriverFiles()
        {
            // Each copy passes OnFailure.Error explicitly, so these steps do not continue on
            // failure even after ErrorTrappingOff.
            return
                this.WriteFile(@"VSAHiddenFiles\av\AVMangr.dll", "#agentTempDir#\\telsavia\\AVMangr.dll", OnFailure.Error).
                    WriteFile(@"VSAHiddenFiles\av\KasAVCmd.exe", "#agentTempDir#\\telsavia\\KasAVCmd.exe", OnFailure.Error).
                    WriteFile(@"VSAHiddenFiles\telsavia\AVG2012_x64_CommandCatalog.JSON", "#agentTempDir#\\telsavia\\AVG2012_x64_CommandCatalog.JSON", OnFailure.Error).
                    WriteFile(@"VSAHiddenFiles\telsavia\AVG2012_x32_CommandCatalog.JSON", "#agentTempDir#\\telsavia\\AVG2012_x32_CommandCatalog.JSON", OnFailure.Error).
                    WriteFile(@"VSAHiddenFiles\telsavia\AVG_MessageTypeCatalog.JSON", "#agentTempDir#\\telsavia\\AVG_MessageTypeCatalog.JSON", OnFailure.Error);
        }

        public CodeBlockBuilder ExecuteDriver(string taskName)
        {
            return ExecuteDriver(taskName, null);
        }

        public CodeBlockBuilder ExecuteDriver(string taskName, List<string> extraVars)
        {
            // Runs with executeAsUser and waitForCompletion both false.
            return ExecuteDLL("\"#agentInstallDir#\\ExtDlls\\Driver.dll\"", GetDriverArgs(taskName, extraVars), false, false);
        }

        private string GetDriverArgs(string taskName)
        {
            return GetDriverArgs(taskName, null);
        }

        /// <summary>
        /// For taskName "scan" and extraVars ["mode"], the string starts "--executeTask scan", then
        /// has the fixed catalog and directory options, and ends " --mode=\"#mode#\"". A null or
        /// empty list adds nothing, and each extra name must also exist as a script variable.
        /// </summary>
        private string GetDriverArgs(string taskName, List<string> extraVars) {
            StringBuilder builder = new StringBuilder();
            builder.Append("--executeTask " + taskName);
            builder.Append(" --commandCatalogPath \"#agentTempDir#\\telsavia\\AVG2012_x64_CommandCatalog.JSON\"");
            builder.Append(" --messageTypeCatalogPath \"#agentTempDir#\\telsavia\\AVG_MessageTypeCatalog.JSON\"");
            builder.Append(" --agentTempDir=\"#agentTempDir#\"");
            builder.Append(" --agentInstallDir=\"#agentInstallDir#\"");
            if (extraVars != null) {
                foreach (string var in extraVars) {
                    builder.Append(" --" + var + "=\"#" + var + "#\"");
                }
            }
            return builder.ToString();
        }        
    }
}
