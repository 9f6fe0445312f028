/*
 * Encrypts text to Base64 and back with Rijndael in CBC mode, using a 32-byte key derived from the
 * constant password and salt and a fixed IV. Encriptar turns UTF-8 bytes into ciphertext, and
 * Desencriptar reverses it. Desencriptar succeeds only on output made with the same constants,
 * because both methods derive the key the same way.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Text;

namespace Seven.Front.Settings.Globals
{
    /// <summary>
    /// Class used for encrypt and dencrypt string. 
    /// </summary>
    public class Enigma
    {
        private const string KEY = "KEY_PLACEHOLDER";
        /// <summary>
        /// Its ASCII bytes serve as the IV and must number 16 to match the 128-bit default block
        /// size of RijndaelManaged.
        /// </summary>
        private const string IV = "IV_PLACEHOLDER16";
        private const string SALT = "SALT_PLACEHOLDER";
        /// <summary>
        /// Key size in bits: 256 / 8 gives the 32 bytes requested from the derivation, which
        /// selects a 256-bit key.
        /// </summary>
        private const int STRENGTH = 256;
        /// <summary>
        /// Iteration count for PasswordDeriveBytes; changing it changes the key and makes earlier
        /// ciphertext unreadable.
        /// </summary>
        private const int I = 7;

        /// <summary>
        /// Encrypt text sended.
        /// </summary>
        /// <param name="Dato"></param>
        /// <returns></returns>
        public static string Encriptar(string Dato)
        {
            byte[] rgbIV = Encoding.ASCII.GetBytes(IV);
            byte[] salt = Encoding.ASCII.GetBytes(SALT);
            byte[] clearBytes = Encoding.UTF8.GetBytes(Dato);

            PasswordDeriveBytes derivedPassword = new PasswordDeriveBytes(KEY, salt, "MD5", I);
            byte[] TDESKey = derivedPassword.GetBytes(STRENGTH / 8);

            RijndaelManaged cipher = new RijndaelManaged();
            cipher.Mode = CipherMode.CBC;

            ICryptoTransform encryptor = cipher.CreateEncryptor(TDESKey, rgbIV);
                
            MemoryStream memoryStream = new MemoryStream();

            CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);
            cryptoStream.Write(clearBytes, 0, clearBytes.Length);
            
            // Pads and writes the last block; the stream content is incomplete until this runs.
            cryptoStream.FlushFinalBlock();
            byte[] EncryptedData = memoryStream.ToArray();
            memoryStream.Close();
            cryptoStream.Close();

            return Convert.ToBase64String(EncryptedData);
        }
        /// <summary>
        /// Dencrypt text encrypted by Encrypt method.
        /// </summary>
        /// <param name="Dato"></param>
        /// <returns></returns>
        public static string Desencriptar(string Dato)
        {
            byte[] rgbIV = Encoding.ASCII.GetBytes(IV);
            byte[] salt = Encoding.ASCII.GetBytes(SALT);
            byte[] cipherBytes = Convert.FromBase64String(Dato);
            
            PasswordDeriveBytes derivedPassword = new PasswordDeriveBytes(KEY, salt, "MD5", I);
            byte[] TDESKey = derivedPassword.GetBytes(STRENGTH / 8);

            RijndaelManaged cipher = new RijndaelManaged();
            cipher.Mode = CipherMode.CBC;

            ICryptoTransform decryptor = cipher.CreateDecryptor(TDESKey, rgbIV);

            MemoryStream memoryStream = new MemoryStream(cipherBytes);
            
            CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);
            // With padding, the ciphertext is never shorter than the plaintext, so this buffer can
            // hold the whole result.
            byte[] decryptedData = new byte[cipherBytes.Length];

            // Reads until the buffer is full or the stream ends. Padding is stripped, so the
            // returned count is the real plaintext length used below.
            int decryptedCount = cryptoStream.ReadAtLeast(decryptedData, decryptedData.Length, false);
            memoryStream.Close();
            cryptoStream.Close();

            return Encoding.UTF8.GetString(decryptedData, 0, decryptedCount);
        }
    }
}
