/*
 * Wraps RSA with OAEP padding (the true argument) to encrypt and decrypt bytes or strings, with
 * the key supplied as an RSA XML key document. The string helpers convert through
 * Encoding.Default, the machine's code page, so both ends need the same encoding for text to
 * round-trip.
 */
using System.Security.Cryptography;
using System.Text;

namespace Melretro.Newsfeed.Shared.Security
{
    public static class ClientEncryption
    {
        public static byte[] EncryptString(string publicKeyDocument, string plaintext)
        {
            return ClientEncryption.Encrypt(publicKeyDocument, System.Text.Encoding.Default.GetBytes(plaintext));
        }

        public static byte[] Encrypt(string publicKeyDocument, byte[] plaintext_bytes)
        {
            using (RSACryptoServiceProvider cryptoServiceProvider = new RSACryptoServiceProvider())
            {
                cryptoServiceProvider.FromXmlString(publicKeyDocument);

                // OAEP limits input by key size. For example, a 1024-bit key with SHA-1 OAEP
                // accepts at most 128 - 42 = 86 bytes, and longer input throws
                // CryptographicException.
                return cryptoServiceProvider.Encrypt(plaintext_bytes, true);
            }
        }

        public static string DecryptString(string publicKeyDocument, byte[] cipher_bytes)
        {
            byte[] bytes = ClientEncryption.Decrypt(publicKeyDocument, cipher_bytes);

            return System.Text.Encoding.Default.GetString(bytes);
        }

        public static byte[] Decrypt(string publicKeyDocument, byte[] cipher_bytes)
        {
            using (RSACryptoServiceProvider cryptoServiceProvider = new RSACryptoServiceProvider())
            {
                // With a null or empty document the provider keeps the new key pair it created
                // itself, so only data encrypted with that same pair would decrypt.
                if (!string.IsNullOrEmpty(publicKeyDocument))
                {
                    cryptoServiceProvider.FromXmlString(publicKeyDocument);
                }

                return cryptoServiceProvider.Decrypt(cipher_bytes, true);
            }
        }
    }
} // end namespace
