/*
 * Comparison toggle for session filters; AnyState aliases Disable, so both are zero.
 */
namespace Pridavex.Model.Session
{
    public enum GreaterThanLessThanToggle {
        Disable = 0,
        GreaterThan = 1,
        LessThan = 2,
        EqualTo = 3,
        AnyState = Disable,
    }
}
