/*
 * Encrypts and decrypts text with AES in CBC mode. The key is hashed from the ElteMex session key,
 * and the result is the 16-byte IV followed by the ciphertext, as Base64.
 */
using System;
using System.Windows;
using System.Security.Cryptography;
using System.Text;

namespace GalviVik.Foundation.Algorithms
{
    class AES
    {
        // Parameter: 1 - AES-128, 2 - AES-192, 3 - AES-256; the key is derived from the session's password (the text the Key page stores as ElteMex.key).
        static byte[] Key(byte Parameter)
        {
            // SHA-256 gives 32 bytes, cut to 8 + 8 × Parameter bytes: 1 keeps 16, 2 keeps 24 and 3
            // keeps all 32.
            return SHA256.HashData(Encoding.UTF8.GetBytes(Converters.BitsToString(ElteMex.key)))[..(8 + 8 * Parameter)];
        }
        public static string Encrypt(string Data, byte Type, byte Parameter)
        {
            using (Aes Aes = System.Security.Cryptography.Aes.Create())
            {
                Aes.Key = Key(Parameter);
                // Aes.Create supplies a random IV, so the same text gives different output on each
                // call.
                byte[] Encrypted = Aes.EncryptCbc(Encoding.UTF8.GetBytes(Data), Aes.IV);
                return Convert.ToBase64String([.. Aes.IV, .. Encrypted]);
            }
        }
        public static string Decrypt(string Data, byte Type, byte Parameter)
        {
            try
            {
                byte[] Bytes = Convert.FromBase64String(Data);
                using (Aes Aes = System.Security.Cryptography.Aes.Create())
                {
                    Aes.Key = Key(Parameter);
                    // The first 16 bytes are the IV that Encrypt wrote. Bad Base64, input shorter
                    // than 16 bytes, or a padding mismatch from a wrong key all end in the catch
                    // below.
                    return Encoding.UTF8.GetString(Aes.DecryptCbc(Bytes[16..], Bytes[..16]));
                }
            }
            catch
            {
                return "Unable to decrypt: the text is not AES ciphertext of this session's key.";
            }
        }
    }
}
