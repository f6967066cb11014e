namespace Pridavex.Service.Scripting {
    /// <summary>
    /// A script callback which matches against hard-coded script IDs
    /// </summary>
    public interface IStaticScriptCallbackHandler : IScriptCallbackHandler {

        /// <summary>
        /// An array of script IDs that this callback will respond 
        /// to during a callback operation
        /// </summary>
        int[] MatchingScriptIDs {
            // A handler is only invoked for scripts whose ID appears here; an empty array matches
            // nothing.
            get;
        }
    }
}
