/*
 * Encrypts a string with AES-CBC under a 32-byte key that PBKDF2-SHA256 derives from the
 * passphrase and a fresh 16-byte salt, and decrypts it back. Encrypt and Decrypt must agree on the
 * layout (salt, then IV, then cipher text) and on the sizes and iteration count in the constants.
 * Changing any of these makes earlier strings undecryptable.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Utils
{
    /// <summary>
    /// AES with a key derived from the passphrase; the random salt and IV are kept before the
    /// cipher text, all in base64.
    /// </summary>
    public static class StringCipher
    {
        private const int saltSize = 16, ivSize = 16, keySize = 32, iterations = 10000;

        public static string Encrypt(string plainText, string passPhrase)
        {
            var salt = RandomNumberGenerator.GetBytes(saltSize);
            using (var aes = Aes.Create())
            {
                aes.Key = Rfc2898DeriveBytes.Pbkdf2(passPhrase, salt, iterations, HashAlgorithmName.SHA256, keySize);
                // Aes.Create gives a random IV, which is stored so that Decrypt can reuse it.
                var cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), aes.IV);
                return Convert.ToBase64String(salt.Concat(aes.IV).Concat(cipher).ToArray());
            }
        }

        public static string Decrypt(string cipherText, string passPhrase)
        {
            var bytes = Convert.FromBase64String(cipherText);
            using (var aes = Aes.Create())
            {
                aes.Key = Rfc2898DeriveBytes.Pbkdf2(passPhrase, bytes[..saltSize], iterations, HashAlgorithmName.SHA256, keySize);
                // Takes bytes 0 to 15 as salt, 16 to 31 as IV and the rest as cipher text. A wrong
                // passphrase usually fails the padding check and throws.
                var plain = aes.DecryptCbc(bytes[(saltSize + ivSize)..], bytes[saltSize..(saltSize + ivSize)]);
                return Encoding.UTF8.GetString(plain);
            }
        }
    }
}
