/*
 * Operating systems numbered 0 to 14, with Unknown as zero. The numbers do not follow release
 * order.
 */
namespace Pridavex.Model
{
    public enum OsType
    {
        Unknown = 0, Win2000 = 1, WinNT4 = 2, WinMe = 3, Win98 = 4, Win95 = 5, WinXP = 6, Win2003 = 7, WinVista = 8, MacOSX = 9, Win2008 = 10, Win7 = 11, Win8 = 12,
        Win2012 = 13, Linux = 14
    }
}
