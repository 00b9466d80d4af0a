/*
 * Contract for turning strings into cipher bytes and back again.
 */
namespace MELRILIX.Document.Utility.Encryption
{
    public interface IEncryptionProvider
    {
        string DecryptString(byte[] value);
        byte[] EncryptString(string value);
    }
}
