/*
 * Converts text to Base64 DES ciphertext and back, using a UTF-8 key and a fixed 8-byte IV shared
 * by both methods, so Decrypt only reverses Encrypt when given the same key. Encrypt lets crypto
 * errors escape, while Decrypt swallows any failure and returns an empty string.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace bralaVik.Cryptography
{
    public class CryptoDES
    {
        private const string privateKey = "CHANGEME";

        /// <summary>
        /// Null or empty input returns an empty string without touching DES; the key's UTF-8 bytes
        /// must be 8 long, or creating the encryptor throws.
        /// </summary>
        public static string Encrypt(string textToEncode, string encryptionKey = privateKey)
        {

            string toReturn = string.Empty;


            if (!string.IsNullOrEmpty(textToEncode))
            {
                byte[] _key = System.Text.Encoding.UTF8.GetBytes(encryptionKey);
                // Must match the IV in Decrypt byte for byte; a different IV garbles the first
                // decrypted block.
                byte[] _IV = new byte[8] { 12, 34, 56, 78, 90, 123, 124, 156 };
                byte[] _inputByteArray = new byte[1];

                _inputByteArray = System.Text.Encoding.UTF8.GetBytes(textToEncode);
                using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
                {

                    using (MemoryStream memory = new MemoryStream())
                    {
                        using (CryptoStream cStream = new CryptoStream(memory, des.CreateEncryptor(_key, _IV), CryptoStreamMode.Write))
                        {
                            cStream.Write(_inputByteArray, 0, _inputByteArray.Length);
                            // Flushing pads and writes the last block, so output is always whole
                            // 8-byte blocks: "hello" is 5 bytes, padded to 8, giving 12 Base64
                            // characters, while an 8-byte input gets a full extra block, 16 bytes.
                            cStream.FlushFinalBlock();

                            toReturn = Convert.ToBase64String(memory.ToArray());

                            return toReturn;
                        }
                    }
                }
            }
            return toReturn;
        }


        /// <summary>
        /// Bad Base64, a wrong key or broken padding all land in the catch, so an empty result
        /// cannot tell failure apart from empty plaintext.
        /// </summary>
        public static string Decrypt(string textToDecrypt, string decryptionKey = privateKey)
        {
            string toReturn = string.Empty;

            try
            {
                if (!String.IsNullOrEmpty(textToDecrypt))
                {
                    byte[] _key = Encoding.UTF8.GetBytes(decryptionKey);
                    byte[] _IV = new byte[8] { 12, 34, 56, 78, 90, 123, 124, 156 };

                    byte[] inputByteArray = new byte[textToDecrypt.Length];

                    using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
                    {
                        inputByteArray = Convert.FromBase64String(textToDecrypt);
                        using (MemoryStream memory = new MemoryStream())
                        {
                            using (CryptoStream cStream = new CryptoStream(memory, des.CreateDecryptor(_key, _IV), CryptoStreamMode.Write))
                            {

                                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                                cStream.FlushFinalBlock();

                                if (memory != null && memory.Length > 0)
                                {
                                    Encoding encoding = Encoding.UTF8;
                                    toReturn = encoding.GetString(memory.ToArray());
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                toReturn = String.Empty;
            }
            return toReturn;
        }
    }
}
