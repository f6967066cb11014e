namespace Pridavex.Commons.Utility
{
    public static class Util
    {
        /// <summary>
        /// Agent, partition and other GUIDs of the product are decimal(26,0) numbers: 1 to 26
        /// digits, nothing else.
        /// </summary>
        public static bool IsPridavexGuid(string guid)
        {
            if (string.IsNullOrEmpty(guid) || guid.Length > 26)
            {
                return false;
            }
            foreach (char c in guid)
            {
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            return true;
        }
    }
}
