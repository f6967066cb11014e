using System.Collections.Generic;

namespace Pridavex.Commons.Utility.Globalization
{
    /// <summary>
    /// Translation class
    /// </summary>
    public static class Xlate
    {
    
        #region Translate System Base String (lang id 0)

        ///<summary>
        /// SystemTranslate w/no DB lookups
        ///</summary>
        ///<param name="baseStr"></param>
        ///<returns></returns>
        public static string SystemTranslate(string baseStr)
        {
            return SystemTranslate(baseStr, false);
        }

        ///<summary>
        /// Convenience method, when we know the string is at language 0, the system language (English).
        ///</summary>
        ///<param name="baseStr"></param>
        ///<param name="dbFlag"></param>
        ///<returns></returns>
        public static string SystemTranslate(string baseStr, bool dbFlag)
        {
            // Language id 0 is the system base language; the call's dbFlag decides whether a
            // database lookup may be made.
            var langPac = Repository.LangPacService.GetTranslationString(baseStr, 0, dbFlag);
            return langPac.Str;
        }

        ///<summary>
        /// SystemFormat
        ///</summary>
        ///<param name="formattedBaseStr"></param>
        ///<param name="args"></param>
        ///<returns></returns>
        public static string SystemFormat(string formattedBaseStr, params object[] args)
        {
            return SystemFormat(formattedBaseStr, false, args);
        }

        ///<summary>
        /// Convenience method, when we know the string is at language 0, the system language (English).
        ///</summary>
        ///<param name="formattedBaseStr"></param>
        ///<param name="dbFlag"></param>
        ///<param name="args"></param>
        ///<returns></returns>
        public static string SystemFormat(string formattedBaseStr, bool dbFlag, params object[] args)
        {
            var langPac = Repository.LangPacService.GetTranslationString(formattedBaseStr, 0, dbFlag);
            // Braces in the returned translation are format placeholders, so translated text must
            // keep the same placeholder indexes as the base string.
            return string.Format(langPac.Str, args);
        }

        #endregion

        #region Translate Base String w/Known langId

        ///<summary>
        /// Translate w/no DB lookups
        ///</summary>
        ///<param name="baseStr"></param>
        ///<param name="langId"></param>
        public static string Translate(string baseStr, int langId)
        {
            // The overloads without dbFlag pass false.
            return Translate(baseStr, langId, false);
        }

        ///<summary>
        /// Convenience method, when we know the numeric langId.
        ///</summary>
        ///<param name="baseStr"></param>
        ///<param name="langId"></param>
        ///<param name="dbFlag"></param>
        public static string Translate(string baseStr, int langId, bool dbFlag)
        {
            var langPac = Repository.LangPacService.GetTranslationString(baseStr, langId, dbFlag);
            return langPac.Str;
        }

        ///<summary>
        /// Convenience method, when we know the culture code.
        ///</summary>
        ///<param name="baseStr"></param>
        ///<param name="cultureCode">example: en-US</param>
        ///<returns></returns>
        public static string Translate(string baseStr, string cultureCode)
        {
            return Translate(baseStr, cultureCode, false);
        }

        ///<summary>
        /// Convenience method, when we know the culture code.
        ///</summary>
        ///<param name="baseStr"></param>
        ///<param name="cultureCode">example: en-US</param>
        ///<param name="dbFlag"></param>
        ///<returns></returns>
        public static string Translate(string baseStr, string cultureCode, bool dbFlag)
        {
            var langPac = Repository.LangPacService.GetTranslationString(baseStr, cultureCode, dbFlag);
            return langPac.Str;
        }

        #endregion

        #region Format Base String w/Known langId

        ///<summary>
        /// Format w/no DB lookups
        ///</summary>
        ///<param name="formattedBaseStr"></param>
        ///<param name="langId"></param>
        ///<param name="args"></param>
        ///<returns></returns>
        public static string Format(string formattedBaseStr, int langId, params object[] args)
        {
            return Format(formattedBaseStr, langId, false, args);
        }

        ///<summary>
        /// Convenience method, when we know the numeric langId.
        ///</summary>
        ///<param name="formattedBaseStr"></param>
        ///<param name="langId"></param>
        ///<param name="dbFlag"></param>
        ///<param name="args"></param>
        ///<returns></returns>
        public static string Format(string formattedBaseStr, int langId, bool dbFlag, params object[] args)
        {
            var langPac = Repository.LangPacService.GetTranslationString(formattedBaseStr, langId, dbFlag);
            // A translation with a placeholder index beyond args makes string.Format throw a
            // FormatException.
            return string.Format(langPac.Str, args);
        }

        ///<summary>
        /// Convenience method, when we know the culture code.
        ///</summary>
        ///<param name="formattedBaseStr"></param>
        ///<param name="cultureCode">example: en-US</param>
        ///<param name="args"></param>
        ///<returns></returns>
        public static string Format(string formattedBaseStr, string cultureCode, params object[] args)
        {
            return Format(formattedBaseStr, cultureCode, false, args);
        }

        ///<summary>
        /// Convenience method, when we know the culture code.
        ///</summary>
        ///<param name="formattedBaseStr"></param>
        ///<param name="cultureCode">example: en-US</param>
        ///<param name="dbFlag"></param>
        ///<param name="args"></param>
        ///<returns></returns>
        public static string Format(string formattedBaseStr, string cultureCode, bool dbFlag, params object[] args)
        {
            var langPac = Repository.LangPacService.GetTranslationString(formattedBaseStr, cultureCode, dbFlag);
            return string.Format(langPac.Str, args);
        }

        #endregion

        #region Get Domain Values Item

        ///<summary>
        /// GetDomainItemValue
        ///</summary>
        ///<param name="domainRef"></param>
        ///<param name="itemRef"></param>
        ///<param name="partitionId"></param>
        ///<param name="langId"></param>
        ///<returns></returns>
        public static string GetDomainItemValue(string domainRef, string itemRef, decimal partitionId, int langId)
        {
            var domainItem = Repository.DomainItemService.GetDomainItem(domainRef, itemRef, partitionId, langId);
            // The returned domain item is dereferenced directly, so a null from the service raises
            // NullReferenceException here.
            return domainItem.TranslatedItemValue;
        }

        ///<summary>
        /// GetFormattedDomainItemValue
        ///</summary>
        ///<param name="domainRef"></param>
        ///<param name="itemRef"></param>
        ///<param name="partitionId"></param>
        ///<param name="langId"></param>
        ///<param name="args"></param>
        ///<returns></returns>
        public static string GetFormattedDomainItemValue(string domainRef, string itemRef, decimal partitionId, int langId, params object[] args)
        {
            var domainItem = Repository.DomainItemService.GetDomainItem(domainRef, itemRef, partitionId, langId);
            // TranslatedItemValue is used as the format string, with the same placeholder rules as
            // Format.
            return string.Format(domainItem.TranslatedItemValue, args);
        }

        ///<summary>
        /// GetDomainItem
        ///</summary>
        ///<param name="domainRef"></param>
        ///<param name="itemRef"></param>
        ///<param name="partitionId"></param>
        ///<param name="langId"></param>
        ///<returns></returns>
        public static Domain.DomainItem  GetDomainItem(string domainRef, string itemRef, decimal partitionId, int langId)
        {
            return Repository.DomainItemService.GetDomainItem(domainRef, itemRef, partitionId, langId);
        }

        ///<summary>
        /// GetDomainItems
        ///</summary>
        ///<param name="domainRef"></param>
        ///<param name="partitionId"></param>
        ///<param name="langId"></param>
        ///<returns></returns>
        public static IEnumerable<Domain.DomainItem> GetDomainItems(string domainRef, decimal partitionId, int langId)
        {
            return Repository.DomainItemService.GetDomainItems(domainRef, partitionId, langId);
        }

        #endregion

    }
}
