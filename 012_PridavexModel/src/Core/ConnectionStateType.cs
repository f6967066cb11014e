/*
 * Enumerates agent connection states, from never checked in (0) to logged in (3).
 */
namespace Pridavex.Model.Core
{
	public enum ConnectionStateType {
		NeverCheckedIn = 0,
		Disconnected = 1,
		Connected = 2,
		LoggedIn = 3
	}
}
