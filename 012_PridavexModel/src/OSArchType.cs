/*
 * Processor architecture of an OS, with Unknown as the zero default.
 */
namespace Pridavex.Model
{
    public enum OSArchType
    {
        Unknown = 0, x86 = 1, x64 = 2
    }
}
