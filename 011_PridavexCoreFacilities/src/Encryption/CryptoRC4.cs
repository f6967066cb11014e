using System;

namespace Pridavex.CoreFacilities.Encryption {
    ///<summary>
    /// Encapsulates the RC4 crypto operations.
    ///</summary>
    public class CryptoRC4
    {
        private long cipherArraySize = 256;

        /// <summary>
        /// Decrypts a given encrypted byte array using an encryption key (legacy usage).
        /// </summary>
        /// <param name="encryptedBytes">Encrypted Byte array that needs to be decrypted</param>
        /// <param name="encryptionKey">A Key that is used to Decrypt the given encrypted data.</param>
        /// <returns>Decrypted string</returns>
        public string DecryptStoreInc(byte[] encryptedBytes, string encryptionKey)
        {
            return Decrypt(encryptedBytes, encryptionKey);
        }

        /// <summary>
        /// Encrypts a given byte array using the given encryption key.
        /// </summary>
        /// <param name="byteArray">Byte array that needs to be encrypted</param>
        /// <param name="encryptionKey">An Encryption Key.</param>
        /// <returns>Encrypted string</returns>
        protected string Encrypt(Byte[] byteArray, string encryptionKey)
        {
            string message = "";
            long i = 0;
            long j = 0;

            try
            {
                System.Text.Encoding enc = System.Text.Encoding.Default;

                // Any string is acceptable as a key.
                if (encryptionKey.Length > 0)
                {
                    int byteLength = byteArray.Length;
                    byte[] encrypted = new byte[byteLength];
                    byte[] cryptoKey = createEncryptionKey(encryptionKey);

                    for (long x = 0; x < byteLength; x++)
                    {
                        i = (i + 1) % cipherArraySize;
                        j = (j + cryptoKey[i]) % cipherArraySize;
                        byte swap = cryptoKey[i];
                        cryptoKey[i] = cryptoKey[j];
                        cryptoKey[j] = swap;

                        byte inputByte = byteArray[x];
                        byte outputByte = cryptoKey[(cryptoKey[i] + cryptoKey[j]) % cipherArraySize];

                        encrypted[x] = (byte)(inputByte ^ outputByte);
                    }

                    char[] encarr = new char[enc.GetCharCount(encrypted, 0, encrypted.Length)];
                    enc.GetChars(encrypted, 0, encrypted.Length, encarr, 0);
                    message = new string(encarr);
                }
            }
            catch (Exception)
            {
                throw;
            }

            return message;
        }

        /// <summary>
        /// Decrypts a given encrypted byte array using an encryption key.
        /// </summary>
        /// <param name="encryptedBytes">Encrypted Byte array that needs to be decrypted</param>
        /// <param name="encryptionKey">A Key that is used to Decrypt the given encrypted data.</param>
        /// <returns>Decrypted string</returns>
        protected string Decrypt(byte[] encryptedBytes, string encryptionKey)
        {
            string dstr = "";

            try
            {
                dstr = Encrypt(encryptedBytes, encryptionKey);
            }
            catch
            {
                throw;
            }

            return dstr;
        }

        // Local subroutine to create a secret key for encryption and decryption
        private byte[] createEncryptionKey(string encryptionKey)
        {
            byte[] cryptoKey = new byte[cipherArraySize];
            long i = 0;
            long j = 0;
            int keyLength = encryptionKey.Length;
            char[] keyAsChar = encryptionKey.ToCharArray();
            int k = keyLength;

            // Initialize key array
            for (long x = 0; x < 256; x++)
            {
                cryptoKey[x] = (byte)x;
            }

            for (long x = 0; x < 256; x++)
            {
                j = (byte)(keyAsChar[i] + cryptoKey[x] + j);
                byte swap = cryptoKey[x];
                cryptoKey[x] = cryptoKey[j];
                cryptoKey[j] = swap;
                i = (byte)(i + 1) % k;
            }

            return cryptoKey;
        }
    }
}
