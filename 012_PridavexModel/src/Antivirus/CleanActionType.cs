/*
 * Clean action choices: deny access (0) or remove (1).
 */
namespace Pridavex.Model.Antivirus
{
    public enum CleanActionType
    {
        DenyAccess = 0,
        Remove = 1,
    }
}
