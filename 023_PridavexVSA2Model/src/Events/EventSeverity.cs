/*
 * Ranks event severity in four levels; the other names alias existing levels.
 */
namespace Pridavex.VSA2.Model.Events {
    public enum EventSeverity {
        Info, Warning, Error, Critical,
        Informational = Info, Information = Info, Medium = Warning
    }
}
