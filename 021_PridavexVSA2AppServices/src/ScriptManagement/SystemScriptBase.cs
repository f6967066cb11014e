/*
 * Gives each script built by a subclass's Create a fixed, reserved id. GetScripts lists the built
 * scripts and assigns ids by position, throwing when there are more scripts than ids. Id and
 * Instance use the first reserved id to load the stored procedure through NHContext, which must be
 * set first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Pridavex.VSA2.Commons.NHibernate;
using Pridavex.VSA2.ScriptBuilding;
using Pridavex.VSA2.ScriptBuilding.Fluent;

namespace Pridavex.VSA2.AppServices.ScriptManagement
{
    public abstract class SystemScriptBase : ISystemScript
    {
        private INHSessionContext nhContext;
        /// <summary>
        /// The first entry is the main script's id, and the rest go to sub-scripts in listing
        /// order.
        /// </summary>
        public abstract int[] ReservedIds { get; }

        public abstract BuildRoot Create(ScriptBuildContext context);

        public INHSessionContext NHContext
        {
            get { return nhContext; }
            set { nhContext = value; }
        }

        public int Id
        {
            get { return ReservedIds[0]; }
        }

        public AgentProcedure Instance
        {
            get { return NHContext.Current.Load<AgentProcedure>(Id); }
        }

        public IEnumerable<AgentProcedure> GetScripts(ScriptBuildContext context)
        {
            var ids = ReservedIds;
            var result = Create(context).ListScripts().ToArray();
            // Unused extra ids are allowed; 3 scripts with 2 ids throws, reporting 2 sub-scripts
            // and 1 extra id.
            if (result.Length > ids.Length)
            {
                var script = result.First();

                if (ids.Length == 0)
                {
                    throw new ApplicationException(string.Format(
                        "Script '{0}' did not supply any reserved Id.",
                        script.Name)
                    );
                }

                throw new ApplicationException(string.Format(
                    "Script '{0}' has {1} sub-scripts but supplied only {2} extra reserved id(s) ",
                    script.Name,
                    result.Length - 1,
                    ids.Length - 1)
                );
            }

            // Reordering ReservedIds or the listing changes which script gets which id.
            for (int i = 0; i < result.Length; i++)
            {
                result[i].Id = ids[i];
            }

            return result;
        }
    }
}
