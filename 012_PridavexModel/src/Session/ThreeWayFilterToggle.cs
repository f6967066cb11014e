/*
 * Match toggle for filters; AnyState aliases Disabled, so both are zero.
 */
namespace Pridavex.Model.Session {
    public enum ThreeWayFilterToggle {
        Disabled = 0,
        Matches = 1,
        NotMatches = 2,
        AnyState = Disabled,
    }
}
