/*
 * Enumerates operating-system filter choices, from Any (0) to Servers (11).
 */
namespace Pridavex.Model.Session
{
	public enum OsFilterType
	{
		Any = 0,
		AnyWin32 = 1,
		AnyPreWin32 = 2,
		Win2000 = 3,
		WinNT4 = 4,
		WinMe = 5,
		Win98 = 6,
		Win95 = 7,
		WinXP = 8,
		Win2003 = 9,
		Workstations = 10,
		Servers = 11
	}
}
