/*
 * Gives WINS enabled states the same fixed values as the DHCP enabled codes, with zero meaning no
 * data.
 */
namespace Pridavex.VSA2.Model.Targets {
    public enum WinsEnabledCode {
        DataUnavailable = 0,
        Enabled = 1,
        Disabled = 2,
    }
}
