using System;
using System.Security.Cryptography;
using System.Text;

namespace DALROTIX
{
    /// <summary>
    /// Decrypts a Base64 text that was encrypted with Rijndael (AES-256, CBC, PKCS7): the key is
    /// the SHA-256 hash of the pass phrase, the vector the first 16 bytes of the init vector text.
    /// </summary>
    public class RijndaelEnhanced
    {
        private byte[] key;
        private byte[] vector = new byte[16];

        public RijndaelEnhanced(string passPhrase, string initVector)
        {
            using (SHA256 sha = SHA256.Create())
            {
                key = sha.ComputeHash(Encoding.UTF8.GetBytes(passPhrase));
            }
            byte[] given = Encoding.UTF8.GetBytes(initVector);
            Array.Copy(given, vector, Math.Min(given.Length, vector.Length));
        }

        public string Decrypt(string cipherText)
        {
            byte[] cipher = Convert.FromBase64String(cipherText);
            using (RijndaelManaged rijndael = new RijndaelManaged())
            using (ICryptoTransform decryptor = rijndael.CreateDecryptor(key, vector))
            {
                byte[] plain = decryptor.TransformFinalBlock(cipher, 0, cipher.Length);
                return Encoding.UTF8.GetString(plain);
            }
        }
    }
}
