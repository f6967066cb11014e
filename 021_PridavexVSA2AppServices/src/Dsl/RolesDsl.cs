/*
 * Base class for role scripts: a script's body becomes Prepare, which registers condition/action
 * pairs through When. Execute later runs the action of the first condition that holds. The
 * compile-time `when` method turns `when cond, action` into a call to When with the condition
 * wrapped in a returning block, so it is evaluated only at Execute. Actions set Disposition or add
 * to points, and the device helpers read ThisDevice, which must be set before conditions using
 * them run.
 */
using System;
using System.Collections;
using System.Linq;
using Pridavex.VSA2.Model.Targets;

namespace Pridavex.VSA2.AppServices.Dsl
{
    using System.Collections.Specialized;

    using Pridavex.VSA2.ScriptBuilding;

    using Rhino.DSL;

    public abstract class RolesDsl
    {
        #region Public Properties

        public RoleDisposition Disposition { get; set; }

        public NetworkedDevice ThisDevice { get; set; }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Runs at compile time: `when x, y` becomes `When({ return x }, y)`, so the condition is
        /// passed as a delegate rather than evaluated once.
        /// </summary>
        [Boo.Lang.Meta]
        public static Boo.Lang.Compiler.Ast.Expression when(Boo.Lang.Compiler.Ast.Expression expression, Boo.Lang.Compiler.Ast.Expression action)
        {
            var block = new Boo.Lang.Compiler.Ast.BlockExpression();
            block.Body.Add(new Boo.Lang.Compiler.Ast.ReturnStatement(expression));
            return
                new Boo.Lang.Compiler.Ast.MethodInvocationExpression(
                    new Boo.Lang.Compiler.Ast.ReferenceExpression("When"),
                    new Boo.Lang.Compiler.Ast.Expression[] { block, action });
        }

        public void Execute()
        {
            // OrderedDictionary keeps registration order, so the earliest registered true
            // condition wins and the loop stops after its action. If no condition holds, nothing
            // runs.
            foreach (DictionaryEntry keyValue in this.conditionsAndActions)
            {
                var result = (Func<bool>)keyValue.Key;

                if (result())
                {
                    var action = (Action)keyValue.Value;
                    action();
                    break;
                }
            }
        }

        /// <summary>
        /// Restores only Disposition to Pass; points and registered conditions are left as they
        /// are.
        /// </summary>
        public void Reset()
        {
            Disposition = RoleDisposition.Pass;
        }

        #endregion

        #region Methods

        protected void Accept()
        {
            Disposition = RoleDisposition.Accept;
        }

        protected void IncreaseScoreBy(int byPoints)
        {
            this.points += byPoints;
        }

        protected void Propose()
        {
            Disposition = RoleDisposition.Propose;
        }

        protected void Reject()
        {
            Disposition = RoleDisposition.Reject;
        }

        protected void Pass()
        {
            Disposition = RoleDisposition.Pass;
        }

        protected bool SnmpIsEnabled
        {
            get
            {
                return ThisDevice.SnmpEnabled;
            }
        }

        protected string Classification
        {
            get
            {
                return ThisDevice.Classification.FullPath;
            }
        }

        protected bool HasOpenPort(int port)
        {
            return ThisDevice.DeviceIpServices.Any(x => x.Port == port);
        }

        protected string Name
        {
            get
            {
                return ThisDevice.Name;
            }
        }

        protected string IpAddress
        {
            get
            {
                return ThisDevice.Ip;
            }
        }

        protected bool HasWindowsService(string name)
        {
            // Names match case-insensitively because both sides go through ToLower.
            return ThisDevice.DeviceServices.Any(x => x.Name.ToLower() == name.ToLower());
        }

        protected void When(Func<bool> condition, Action action)
        {
            // Indexer assignment replaces the action if the same delegate instance is registered
            // again.
            this.conditionsAndActions[condition] = action;
        }

        #endregion

        #region Public Methods and Operators

        public abstract void Prepare();

        #endregion

        #region Fields

        protected OrderedDictionary conditionsAndActions = new OrderedDictionary();

        /// <summary>
        /// Running total from IncreaseScoreBy; Reset does not clear it.
        /// </summary>
        public int points = 0;

        #endregion
    }
}
