/*
 * Severity levels 0 to 3. Debug and Warning alias Detail and Warn.
 */
namespace Pridavex.Model.Antivirus
{
    public enum Severity
    {
        Detail = 0,
        Info = 1,
        Warn = 2,
        Error = 3,
        Debug = Detail,
        Warning = Warn,
    }
}
