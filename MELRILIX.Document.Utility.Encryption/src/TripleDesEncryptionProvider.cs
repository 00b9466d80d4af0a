/*
 * Encrypts and decrypts UTF-8 strings with TripleDES. Both methods derive the cipher key by
 * MD5-hashing the key field, so one method's output reverses through the other.
 */
using System.Text;
using System.Security.Cryptography;

namespace MELRILIX.Document.Utility.Encryption
{
    public class TripleDesEncryptionProvider : IEncryptionProvider
    {
        readonly string key;

        public TripleDesEncryptionProvider()
        {
            key = "TRIPLE_DES_KEY_PLACEHOLDER";
        }

        public string DecryptString(byte[] value)
        {
            TripleDESCryptoServiceProvider tde = new TripleDESCryptoServiceProvider();
            ICryptoTransform decryptor;
            MD5CryptoServiceProvider hasher = new MD5CryptoServiceProvider();
            // The 16-byte MD5 digest is a valid two-key TripleDES key; this derivation must match
            // EncryptString's.
            tde.Key = hasher.ComputeHash(Encoding.UTF8.GetBytes(key));
            // ECB uses no IV, so equal inputs give equal outputs and decryption needs only the
            // key.
            tde.Mode = CipherMode.ECB;
            decryptor = tde.CreateDecryptor();
            return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(value, 0, value.Length));
        }

        public byte[] EncryptString(string value)
        {
            TripleDESCryptoServiceProvider tde = new TripleDESCryptoServiceProvider();
            ICryptoTransform encryptor;
            byte[] buffer;
            MD5CryptoServiceProvider hasher = new MD5CryptoServiceProvider();
            tde.Key = hasher.ComputeHash(Encoding.UTF8.GetBytes(key));
            tde.Mode = CipherMode.ECB;
            encryptor = tde.CreateEncryptor();

            buffer = Encoding.UTF8.GetBytes(value);
            // Default PKCS7 padding rounds up to 8-byte blocks: 5 bytes become 8, and 8 become 16.
            return encryptor.TransformFinalBlock(buffer, 0, buffer.Length);
        }
    }
}
