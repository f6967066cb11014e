/*
 * Declares separate success and error callbacks for script handlers, each taking
 * ScriptCallbackArgs.
 */
namespace Pridavex.Service.Scripting {
    public interface IScriptCallbackHandler {

        void OnSuccess(ScriptCallbackArgs args);

        void OnError(ScriptCallbackArgs args);
    }
}
