/*
 * Connection states 0 to 5, plus Unknown (9). The other names alias existing values, e.g. Online
 * equals Connected.
 */
namespace Pridavex.Model
{
    public enum ConnectionStateType
    {
        NeverCheckedIn = 0,
        Disconnected = 1,
        Connected = 2,
        LoggedIn = 3,
        Idle = 4,
        InvalidAccount = 5,
        Never = NeverCheckedIn,
        Offline = Disconnected,
        Online = Connected,
        Unknown = 9,
        UserIdle = Idle,
        UserLoggedIn = LoggedIn,
    }
}
