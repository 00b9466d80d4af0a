/*
 * Extracts one entry from a zip given as a file path, a readable stream or a byte array. The
 * constructors only check the input and keep it as a stream. UnZipToStream wraps that stream in a
 * ZipInputStream, reads past the earlier entries, then copies the chosen entry to the caller's
 * stream, and UnZip collects that copy into a byte array. The input is only read forward and never
 * rewound.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;

namespace MELRILIX.Document.Utility.Zip
{
    public class MemoryUnZip
    {
        /// <summary>
        /// Every buffer adds one back, giving 40960 bytes.
        /// </summary>
        private const int ReadWriteBufferSize = 40960 - 1;
        private Stream _inputStream;

        public MemoryUnZip(string zipFile)
        {
            if (zipFile == null)
                throw new ArgumentNullException("zipfile");

            if (!File.Exists(zipFile) == true)
                throw new ArgumentOutOfRangeException("zipfile", "Cannot find the file specified");

            _inputStream = File.OpenRead(zipFile);
        }

        public MemoryUnZip(System.IO.Stream zipStream)
        {
            if (zipStream == null)
                throw new ArgumentNullException("zipStream");

            if (zipStream.CanRead != true)
                throw new ArgumentOutOfRangeException("zipStream",
                                                      "The zipstream cannot support reading");
            _inputStream = zipStream;
        }

        public MemoryUnZip(byte[] zipContent)
        {
            if (zipContent == null)
                throw new ArgumentNullException("zipContent");
            _inputStream = new MemoryStream(zipContent);
        }

        public byte[] UnZip(int fileEntryIndex)
        {
            MemoryStream myBuffer = new MemoryStream();
            UnZipToStream(fileEntryIndex, myBuffer);
            // ToArray still returns the data even though UnZipToStream has already closed this
            // MemoryStream.
            return myBuffer.ToArray();
        }

        public string UnZipToStream(int fileEntryIndex, System.IO.Stream outputStream)
        {
            // Index 0 passes this check and, like 1, extracts the first entry.
            if (fileEntryIndex < 0)
                throw new ArgumentOutOfRangeException("fileEntryIndex", "fileEntryIndex must be grater than 0");

            if (outputStream == null)
                throw new ArgumentNullException("outputStream");

            if (!outputStream.CanWrite)
                throw new ArgumentOutOfRangeException("outputStream", "Cannot write to the stream");

            ZipInputStream zipIns = null;
            try
            {
                zipIns = new ZipInputStream(_inputStream);

                // Indexes start at 1. For example, fileEntryIndex 3 skips two entries and extracts
                // the third.
                for (int i = 1; i < fileEntryIndex; i++)
                {
                    zipIns.GetNextEntry();
                    //jump to next entry
                    int bytesRead2 = 1;
                    var myBuffer1 = new byte[ReadWriteBufferSize + 1];
                    // Reads until Read returns 0, which moves past the rest of the current entry's
                    // data.
                    while (bytesRead2 > 0)
                    {
                        bytesRead2 = zipIns.Read(myBuffer1, 0, myBuffer1.Length);
                    }
                }

                ZipEntry ItemToExtract = zipIns.GetNextEntry();
                string extractedFileName = ItemToExtract.Name;

                var myBuffer = new byte[ReadWriteBufferSize + 1];
                int bytesRead = zipIns.Read(myBuffer, 0, myBuffer.Length);
                // Copies in 40960-byte chunks until the entry has no more data.
                while (bytesRead > 0)
                {
                    outputStream.Write(myBuffer, 0, bytesRead);
                    outputStream.Flush();
                    bytesRead = zipIns.Read(myBuffer, 0, myBuffer.Length);
                }

                return extractedFileName;
            }
            finally
            {
                // The caller's stream is closed on success as well as on failure, so it cannot be
                // written to after this call.
                if (outputStream != null)
                    outputStream.Close();
                if (zipIns != null)
                {
                    zipIns.Close();
                    zipIns = null;
                }
            }
        }

        /// <summary>
        /// Closes the stream that was given to or opened by a constructor.
        /// </summary>
        public void CloseZip()
        {
            if (_inputStream != null)
                _inputStream.Close();
        }
    }
}
