using System;

namespace Pridavex.Commons.Utility.Encryption
{
    ///<summary>
    /// CoverData
    ///</summary>
    public static class CoverData
    {

        ///<summary>
        /// Covers the given value into a hex string, in forms like
        /// 1F1F05000B071312010F0D120F0106010A060D1209120E08160D
        ///</summary>
        ///<param name="val"></param>
        ///<param name="coverId"></param>
        ///<returns></returns>
        public static string coverString(string val, string coverId)
        {

            // Initialize the result.
            string result = string.Empty;

            // Create parameters string.
            string parms = string.Empty;

            // The key is repeated until it supplies two hex digits per character, e.g. key "1a2b"
            // for a 3-character value becomes "1a2b1a2b".
            while (parms.Length < (2 * val.Length))
                parms += coverId;

            // Convert value to char array.
            char[] valArray = val.ToCharArray();

            // Cover the string.
            for (int i = 0; i < val.Length; i++)
            {
                // Extract value at position.
                int tmpHex = valArray[i] ^ CovHexToNum(parms.Substring(2 * i, 2)); // bitwise xor

                // Convert to hex array.
                char[] c = CovNumToHex(tmpHex, 2).ToCharArray();

                // Save to result.
                result = result + c[1] + Convert.ToString(c[0]);
            }

            // Return covered string.
            return result;
        }

        ///<summary>
        /// coverVal
        ///</summary>
        ///<param name="val"></param>
        ///<param name="coverId"></param>
        ///<returns></returns>
        public static string coverVal(string val, string coverId)
        {
            return coverString(val, coverId);
        }
        ///<summary>
        /// uncoverString
        ///</summary>
        ///<param name="val"></param>
        ///<param name="coverId"></param>
        ///<returns></returns>
        public static string uncoverString(string val, string coverId)
        {
            // Initialize the result.
            string result = string.Empty;

            // Create the parameters.
            string parms = string.Empty;

            // The covered text already has two characters per original one, so its length is the
            // key length needed.
            while (parms.Length < val.Length)
                parms += coverId;

            // Convert value to char array.
            char[] valArray = val.ToCharArray();

            // An odd trailing character is ignored by the integer division.
            for (int i = 0; i < (val.Length / 2); i++)
            {
                // Convert hex then and uncover.
                int tmpHex = CovHexToNum(valArray[2 * i + 1].ToString() + valArray[2 * i]) ^ CovHexToNum(parms.Substring(2 * i, 2));

                // Save to result.
                result += Convert.ToString(Convert.ToChar(tmpHex));
            }

            // Return uncovered string.
            return result;
        }

        ///<summary>
        /// checkVal
        ///</summary>
        ///<param name="val"></param>
        ///<param name="coverId"></param>
        ///<returns></returns>
        public static string checkVal(string val, string coverId)
        {
            return uncoverString(val, coverId);
        }

        ///<summary>
        /// Convert two byte hex string to a number.
        ///</summary>
        ///<param name="theStr"></param>
        ///<returns></returns>
        private static int CovHexToNum(string theStr)
        {
            // just work with 2 digits for now.
            char[] str = theStr.ToCharArray();

            // convert char to int
            int num1 = str[0] - 48; // ASCII 48 is '0'
            // Digits map to 0-9; lowercase 'a' (97) gives 49, minus 39 is 10. Only lowercase hex
            // is read correctly.
            if (num1 > 39)
                num1 = num1 - 39; // this numbers converts a-f to the correct hex values

            int num2 = str[1] - 48;
            if (num2 > 39)
                num2 = num2 - 39;

            // Example: "4f" gives 4*16 + 15 = 79.
            int num = num1 * 16 + num2;

            // return the number
            return num;
        }

        ///<summary>
        /// To convert a number to hex string
        ///</summary>
        ///<param name="num"></param>
        ///<param name="len"></param>
        ///<returns></returns>
        private static string CovNumToHex(int num, int len)
        {
            const string hexChars = "0123456789abcdef";
            string hexStr = string.Empty;

            for (int i = len - 1; i >= 0; i--)
            {
                // Emits len nibbles from most significant down; higher bits beyond len digits are
                // dropped, e.g. 0x1ab with len 2 gives "ab".
                int section = (num >> (i * 4)) & 0xf;
                hexStr += hexChars[section];
            }
            return hexStr;
        }
    }

}
