/*
 * Round-trips data through three client utilities and compares it with the input. A file is zipped
 * with FileZip the way uploads are and read back with MemoryUnZip the way downloads are. A
 * password string is encrypted with TripleDesEncryptionProvider and decrypted again after a Base64
 * step. A MetadataEntity is serialized to a string and deserialized.
 */
using System;
using System.IO;
using System.Text;
using MELRILIX.Document.Services.Entity;
using MELRILIX.Document.Utility.Encryption;
using MELRILIX.Document.Utility.Zip;
using Xunit;

namespace MELRILIX.Document.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void UploadZipReadBackByDownloadGivesSameBytes()
        {
            string source = Path.GetTempFileName();
            string zipFile = Path.GetTempFileName();
            // 100000 bytes from a Random seeded with 7 give the same content on every run.
            byte[] content = new byte[100000];
            new Random(7).NextBytes(content);
            File.WriteAllBytes(source, content);
            try
            {
                // as OnlineServices.AddDocument / CheckInDocument zip the file
                FileZip zip = new FileZip(zipFile);
                using (FileStream input = File.Open(source, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    zip.AddStream(input, Path.GetFileName(source));
                    // Closing the zip is what completes the archive in zipFile, which is read back
                    // below.
                    zip.CloseMemoryZip(false);
                }

                // as GeneralFunctions.WriteFile unzips a download
                MemoryStream target = new MemoryStream();
                using (FileStream response = File.OpenRead(zipFile))
                {
                    MemoryUnZip unZip = new MemoryUnZip(response);
                    // Only one entry was added, so index 1 addresses that entry; the call writes
                    // its bytes into target and returns its stored name.
                    string name = unZip.UnZipToStream(1, target);
                    unZip.CloseZip();
                    Assert.Equal(Path.GetFileName(source), name);
                }
                Assert.Equal(content, target.ToArray());
            }
            finally
            {
                File.Delete(source);
                File.Delete(zipFile);
            }
        }

        [Fact]
        public void AutologinPasswordRoundTrip()
        {
            TripleDesEncryptionProvider provider = new TripleDesEncryptionProvider();
            // The password is stored in Base64 form, and the ä checks that a non-ASCII character
            // survives encryption and decoding.
            string stored = Convert.ToBase64String(provider.EncryptString("s3cret pässword"));
            Assert.NotEqual("s3cret pässword", stored);
            Assert.Equal("s3cret pässword", provider.DecryptString(Convert.FromBase64String(stored)));
        }

        [Fact]
        public void MetadataRoundTripKeepsEnumsAndDates()
        {
            MetadataEntity metadata = new MetadataEntity();
            metadata.DocumentGuid = Guid.NewGuid();
            metadata.ClientName = "Smith & Sons";
            metadata.Status = DocumentStatus.CheckedOut;
            // Three flags combined into one value must come back as the same combination.
            metadata.State = DocumentState.New | DocumentState.Renamed | DocumentState.Downloaded;
            metadata.LastModified = new DateTime(2024, 3, 5, 14, 30, 0);
            metadata.Version = 3;

            string xml = MetadataSerializer.Serialize(metadata, typeof(MetadataEntity));
            MetadataEntity back = (MetadataEntity)MetadataSerializer.Deserialize(xml, typeof(MetadataEntity));

            Assert.Equal(metadata.DocumentGuid, back.DocumentGuid);
            Assert.Equal("Smith & Sons", back.ClientName);
            Assert.Equal(DocumentStatus.CheckedOut, back.Status);
            Assert.Equal(DocumentState.New | DocumentState.Renamed | DocumentState.Downloaded, back.State);
            Assert.Equal(metadata.LastModified, back.LastModified);
            // Version is compared as a short, so the property type is short.
            Assert.Equal((short)3, back.Version);
        }
    }
}
