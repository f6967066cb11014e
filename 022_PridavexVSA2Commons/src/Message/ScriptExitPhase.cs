/*
 * Names the script phases If, Then, Else and Main.
 */
namespace Pridavex.VSA2.Commons.Message
{
    public enum ScriptExitPhase
    {
        If,
        Then,
        Else,
        Main
    }
}
