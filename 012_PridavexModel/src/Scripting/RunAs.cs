/*
 * Enumerates run-as choices; SYSTEM_ACCOUNT is an alias that shares System's value of 1.
 */
namespace Pridavex.Model.Scripting
{
	public enum RunAs {
		User = 0,
		System = 1,
		IGNORE_CLIENT_ROLE = 2,
		SYSTEM_ACCOUNT = System,
	}
}
