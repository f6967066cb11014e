namespace Pridavex.Commons.Utility.Globalization.Repository
{
    using System;
    using System.Data;
    using System.Globalization;
    using Pridavex.Commons.DataAccess.ADO;
    using Pridavex.Commons.Utility.Globalization.Domain;

    /// <summary>
    /// Looks up the translation of a base (system language) string. Language 0 is the base
    /// language itself; the pseudo-locale (langId -1, culture "qps-ploc") is made by
    /// ArtificialLanguage; other languages are read from the database only when dbFlag is set,
    /// otherwise the base string is returned.
    /// </summary>
    internal static class LangPacService
    {
        internal const int SYSTEM_LANG_ID = 0;
        internal const int ARTIFICIAL_LANG_ID = -1;
        internal const string ARTIFICIAL_CULTURE_CODE = "qps-ploc";

        internal static LangPac GetTranslationString(string baseStr, int langId, bool dbFlag)
        {
            if (string.IsNullOrEmpty(baseStr) || langId == SYSTEM_LANG_ID)
            {
                return Result(baseStr, baseStr, SYSTEM_LANG_ID);
            }
            if (langId == ARTIFICIAL_LANG_ID)
            {
                return Result(baseStr, new ArtificialLanguage().Translate(baseStr), langId);
            }
            if (!dbFlag)
            {
                return Result(baseStr, baseStr, SYSTEM_LANG_ID);
            }

            string str = ADOGateway.ExecuteScalarString(
                "SELECT str FROM dbo.langPac WHERE langId = @langId AND baseStr = @baseStr",
                ADOGateway.CreateParameter("@langId", DbType.Int32, langId),
                ADOGateway.CreateParameter("@baseStr", DbType.String, baseStr));
            return string.IsNullOrEmpty(str) ? Result(baseStr, baseStr, SYSTEM_LANG_ID) : Result(baseStr, str, langId);
        }

        internal static LangPac GetTranslationString(string baseStr, string cultureCode, bool dbFlag)
        {
            if (string.Equals(cultureCode, ARTIFICIAL_CULTURE_CODE, StringComparison.OrdinalIgnoreCase))
            {
                return GetTranslationString(baseStr, ARTIFICIAL_LANG_ID, dbFlag);
            }
            if (string.IsNullOrEmpty(baseStr) || string.IsNullOrEmpty(cultureCode) || !dbFlag)
            {
                return Result(baseStr, baseStr, SYSTEM_LANG_ID);
            }

            // The culture's LCID is the language id the database keys translations by.
            int langId = CultureInfo.GetCultureInfo(cultureCode).LCID;
            return GetTranslationString(baseStr, langId, dbFlag);
        }

        private static LangPac Result(string baseStr, string str, int langId)
        {
            return new LangPac
            {
                BaseStr = baseStr,
                Str = str ?? string.Empty,
                LangId = langId,
                IsEmptyStr = string.IsNullOrEmpty(str)
            };
        }
    }
}
