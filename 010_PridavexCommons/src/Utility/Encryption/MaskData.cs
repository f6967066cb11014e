/*
 * Passes each masking call unchanged to the same-named static method of
 * KCryptoKacm.Helpers.MaskData, so code that refers to
 * Pridavex.Commons.Utility.Encryption.MaskData reaches the library type. The Obsolete attribute on
 * the class steers callers to that library type directly.
 */
#region Using

using KCryptoKacm.Helpers;
using System;
using Pridavex.Commons.Utility.Encryption;

#endregion

namespace Pridavex.Commons.Utility.Encryption
{
    ///<summary>
    /// KCryptoKacm.Helpers.MaskData (wrapper)
    ///</summary>
    [Obsolete("Use KCryptoKacm.dll (KCryptoKacm.Helpers.MaskData or KCryptoKacm.Helpers.MaskPassword) instead!")]
    public static class MaskData
    {

        ///<summary>
        /// HashAndMaskDataString
        ///</summary>
        ///<param name="dataStr"></param>
        ///<param name="keyMaskStr"></param>
        ///<returns></returns>
        public static string HashAndMaskDataString(string dataStr, string keyMaskStr)
        {
            // The fully qualified name is required: inside this class a bare MaskData resolves to
            // this wrapper itself, so the call would recurse.
            return KCryptoKacm.Helpers.MaskData.HashAndMaskDataString(dataStr, keyMaskStr);
        }

        ///<summary>
        /// HashAndUnmaskDataString
        ///</summary>
        ///<param name="dataStr"></param>
        ///<param name="keyMaskStr"></param>
        ///<returns></returns>
        public static string HashAndUnmaskDataString(string dataStr, string keyMaskStr)
        {
            // Arguments and result pass through untouched; null or empty input behaves however the
            // library method treats it.
            return KCryptoKacm.Helpers.MaskData.HashAndUnmaskDataString(dataStr, keyMaskStr);
        }

        ///<summary>
        /// HashAndMaskDataStringForDb
        ///</summary>
        ///<param name="dataStr"></param>
        ///<param name="keyMaskStr"></param>
        ///<returns></returns>
        public static string HashAndMaskDataStringForDb(string dataStr, string keyMaskStr)
        {
            // The ForDb variants forward the same way.
            return KCryptoKacm.Helpers.MaskData.HashAndMaskDataStringForDb(dataStr, keyMaskStr);
        }

        ///<summary>
        /// HashAndUnmaskDataStringForDb
        ///</summary>
        ///<param name="dataStr"></param>
        ///<param name="keyMaskStr"></param>
        ///<returns></returns>
        public static string HashAndUnmaskDataStringForDb(string dataStr, string keyMaskStr)
        {
            return KCryptoKacm.Helpers.MaskData.HashAndUnmaskDataStringForDb(dataStr, keyMaskStr);
        }
    }
}
