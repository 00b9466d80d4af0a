/*
 * Encrypts and decrypts ASCII strings with one fixed RSA key held in fields. Each call builds a
 * fresh RSACryptoServiceProvider and imports the fields into it, so calls share no provider state.
 */
using System.Text;
using System.Security.Cryptography;

namespace MELRILIX.Document.Utility.Encryption
{
    public class RsaEncryptionProvider : IEncryptionProvider
    {
        // RSA key material placeholders; supply the real key components.
        readonly byte[] d = new byte[128];
        readonly byte[] p = new byte[64];
        readonly byte[] q = new byte[64];
        readonly byte[] dp = new byte[64];
        readonly byte[] dq = new byte[64];
        readonly byte[] inverseq = new byte[64];
        /// <summary>
        /// A 128-byte modulus makes a 1024-bit key, which is why D is 128 bytes and P, Q and the
        /// CRT values are 64.
        /// </summary>
        readonly byte[] modulus = new byte[128];
        readonly byte[] exponent = { 0x01, 0x00, 0x01 };

        public string DecryptString(byte[] value)
        {
            byte[] plainText;
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            RSAParameters rsaKeyInfo = new RSAParameters();
            rsaKeyInfo.Modulus = modulus;
            rsaKeyInfo.Exponent = exponent;
            rsaKeyInfo.P = p;
            rsaKeyInfo.Q = q;
            rsaKeyInfo.DP = dp;
            rsaKeyInfo.DQ = dq;
            rsaKeyInfo.InverseQ = inverseq;
            rsaKeyInfo.D = d;
            // Importing replaces the provider's generated key; decryption needs every private
            // part, while EncryptString imports only the public pair.
            rsa.ImportParameters(rsaKeyInfo);
            // False selects PKCS#1 v1.5 padding, matching EncryptString.
            plainText = rsa.Decrypt(value, false);
            return Encoding.ASCII.GetString(plainText);
        }

        public byte[] EncryptString(string value)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(value), encoded;
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            RSAParameters rsaKeyInfo = new RSAParameters();
            rsaKeyInfo.Modulus = modulus;
            rsaKeyInfo.Exponent = exponent;
            rsa.ImportParameters(rsaKeyInfo);

            // With a 1024-bit key and v1.5 padding, input may hold at most 117 bytes (128 minus
            // 11).
            encoded = rsa.Encrypt(bytes, false);
            return encoded;
        }
    }
}
