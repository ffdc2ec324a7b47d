/*
 * Turns strings into Base64 ciphertext and back with one Rijndael key and IV held in static
 * fields. The static constructor builds one encryptor and one decryptor before either method runs.
 * Encrypt and Decrypt each lock their shared transform so concurrent callers take turns. Encrypt
 * goes UTF-8, then the transform, then Base64, and Decrypt undoes those steps in reverse.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace talmeZa.Data.Providers
{
    public class RijndaelEncryption
    {
        private static object _common_lock_object = new object();

        public static string Encrypt(string data)
        {
            UTF8Encoding encoding = new UTF8Encoding();

            lock (RijndaelEncryptor)
            {
                using (MemoryStream mStream = new MemoryStream())
                {
                    using (CryptoStream cStream = new CryptoStream(mStream, RijndaelEncryptor, CryptoStreamMode.Write))
                    {
                        byte[] bytes = encoding.GetBytes(data);
                        cStream.Write(bytes, 0, bytes.Length);
                        // Writes the padded final block, which rounds the output up to whole
                        // 16-byte blocks; for example, 5 bytes of text become 16.
                        cStream.FlushFinalBlock();
                    }

                    mStream.Close();

                    // MemoryStream.ToArray still returns every written byte after Close.
                    return Convert.ToBase64String(mStream.ToArray());
                }
            }            
        }

        public static string Decrypt(string encryptedData)
        {
            UTF8Encoding encoding = new UTF8Encoding();                                  
            byte[] encryptedTextAsBytes = Convert.FromBase64String(encryptedData);
            byte[] plainData = new byte[encryptedTextAsBytes.Length];

            lock (RijndaelDecryptor)
            {
                using (MemoryStream mStream = new MemoryStream(encryptedTextAsBytes))
                {
                    using (CryptoStream cStream = new CryptoStream(mStream, RijndaelDecryptor, CryptoStreamMode.Read))
                        cStream.Read(plainData, 0, encryptedTextAsBytes.Length);

                    mStream.Close();

                    string decryptedText = encoding.GetString(plainData);
                    return decryptedText.TrimEnd('\0');
                }
            }
        }

        private static RijndaelManaged Rijndael = new RijndaelManaged();
        private static ICryptoTransform RijndaelEncryptor = null;
        private static ICryptoTransform RijndaelDecryptor = null;
        private static byte[] SK = new byte[32];
        private static byte[] SIV = new byte[16];

        /// <summary>
        /// A static constructor runs once per type, so each transform is created once. The 32-byte
        /// SK gives a 256-bit key, and the 16-byte SIV matches the 128-bit block.
        /// </summary>
        static RijndaelEncryption()
        {
            if (RijndaelEncryptor == null)
            {
                lock (Rijndael)
                    lock (_common_lock_object)
                        if (RijndaelEncryptor == null)
                            RijndaelEncryptor = Rijndael.CreateEncryptor(SK, SIV);
            }

            if (RijndaelDecryptor == null)
            {
                lock (Rijndael)
                    lock (_common_lock_object)
                        if (RijndaelDecryptor == null)
                            RijndaelDecryptor = Rijndael.CreateDecryptor(SK, SIV);
            }
        }
    }
}
