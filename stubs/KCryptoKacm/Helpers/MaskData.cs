// Stand-in for KCryptoKacm (KCryptoKacm.Helpers.MaskData): masks with its own plain scheme (the data XORed
// with the SHA-256 of the key, as Base64, or as hex for the ForDb pair) and unmasks only what it masked itself.
using System;
using System.Security.Cryptography;
using System.Text;

namespace KCryptoKacm.Helpers
{
    public static class MaskData
    {
        public static string HashAndMaskDataString(string dataStr, string keyMaskStr)
        {
            return Convert.ToBase64String(Mask(Encoding.UTF8.GetBytes(dataStr), keyMaskStr));
        }

        public static string HashAndUnmaskDataString(string dataStr, string keyMaskStr)
        {
            return Encoding.UTF8.GetString(Mask(Convert.FromBase64String(dataStr), keyMaskStr));
        }

        public static string HashAndMaskDataStringForDb(string dataStr, string keyMaskStr)
        {
            byte[] masked = Mask(Encoding.UTF8.GetBytes(dataStr), keyMaskStr);
            StringBuilder hex = new StringBuilder(masked.Length * 2);
            foreach (byte b in masked)
                hex.Append(b.ToString("X2"));
            return hex.ToString();
        }

        public static string HashAndUnmaskDataStringForDb(string dataStr, string keyMaskStr)
        {
            if (dataStr.Length % 2 != 0)
                throw new FormatException("Masked value has an odd number of hex digits.");
            byte[] masked = new byte[dataStr.Length / 2];
            for (int i = 0; i < masked.Length; i++)
                masked[i] = Convert.ToByte(dataStr.Substring(i * 2, 2), 16);
            return Encoding.UTF8.GetString(Mask(masked, keyMaskStr));
        }

        private static byte[] Mask(byte[] data, string keyMaskStr)
        {
            byte[] key;
            using (SHA256 sha = SHA256.Create())
                key = sha.ComputeHash(Encoding.UTF8.GetBytes(keyMaskStr ?? string.Empty));
            byte[] result = new byte[data.Length];
            for (int i = 0; i < data.Length; i++)
                result[i] = (byte)(data[i] ^ key[i % key.Length]);
            return result;
        }
    }
}
