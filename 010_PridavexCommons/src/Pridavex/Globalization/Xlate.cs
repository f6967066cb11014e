namespace Pridavex.Globalization
{
    /// <summary>
    /// The short form callers use for system-language strings; the work is done by
    /// Pridavex.Commons.Utility.Globalization.Xlate (SystemTranslate/SystemFormat).
    /// </summary>
    public static class Xlate
    {
        public static string Translate(string baseStr)
        {
            return Pridavex.Commons.Utility.Globalization.Xlate.SystemTranslate(baseStr);
        }

        public static string Format(string formattedBaseStr, params object[] args)
        {
            return Pridavex.Commons.Utility.Globalization.Xlate.SystemFormat(formattedBaseStr, args);
        }
    }
}
