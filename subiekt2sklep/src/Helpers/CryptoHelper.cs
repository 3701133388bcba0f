/*
 * Encrypts strings with AES-256 and decrypts them back. The key comes from PBKDF2 with SHA-256 and
 * 10000 iterations over a fixed passphrase and salt, so both methods rebuild the same key on every
 * call and keep no key state between calls. Encrypt returns Base64 of a fresh random 16-byte IV
 * followed by the ciphertext, and Decrypt splits that layout apart again. Null or empty input
 * passes through both methods unchanged.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace subiekt2sklep.Helpers
{
    public static class CryptoHelper
    {
        // Можно поменять на что-то своё
        private static readonly string Passphrase = "PASSPHRASE_PLACEHOLDER";

        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("SALT_PLACEHOLDER");

        public static string Encrypt(string plainText)
        {
            if (string.IsNullOrEmpty(plainText))
                return plainText;

            using (var keyDerivation = new Rfc2898DeriveBytes(Passphrase, Salt, 10000, HashAlgorithmName.SHA256))
            using (var aes = Aes.Create())
            {
                aes.Key = keyDerivation.GetBytes(32); // AES-256
                // A new IV on every call means the same text encrypts to different output each
                // time, and Decrypt reads that IV back from the first 16 bytes.
                aes.GenerateIV();

                using (var encryptor = aes.CreateEncryptor())
                using (var ms = new MemoryStream())
                {
                    // Сначала пишем IV (его нужно знать при расшифровке)
                    ms.Write(aes.IV, 0, aes.IV.Length);

                    // The CryptoStream must be disposed before ms.ToArray, because disposal writes
                    // the final padded block. With the default PKCS7 padding, a 5-byte string
                    // becomes one 16-byte block, which is 32 bytes with the IV and 44 Base64
                    // characters.
                    using (var cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                    {
                        var plain = Encoding.UTF8.GetBytes(plainText);
                        cs.Write(plain, 0, plain.Length);
                    }

                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        public static string Decrypt(string cipherText)
        {
            if (string.IsNullOrEmpty(cipherText))
                return cipherText;

            // Invalid Base64 throws FormatException here, and input shorter than 16 bytes fails at
            // Array.Copy below.
            var fullCipher = Convert.FromBase64String(cipherText);

            using (var keyDerivation = new Rfc2898DeriveBytes(Passphrase, Salt, 10000, HashAlgorithmName.SHA256))
            using (var aes = Aes.Create())
            {
                aes.Key = keyDerivation.GetBytes(32);

                // читаем IV (первые 16 байт)
                var iv = new byte[16];
                Array.Copy(fullCipher, 0, iv, 0, 16);
                aes.IV = iv;

                // The memory stream starts after the 16 IV bytes, so only the ciphertext goes
                // through the decryptor.
                using (var decryptor = aes.CreateDecryptor())
                using (var ms = new MemoryStream(fullCipher, 16, fullCipher.Length - 16))
                using (var cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
                using (var reader = new StreamReader(cs, Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
