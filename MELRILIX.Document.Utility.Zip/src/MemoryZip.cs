using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
namespace MELRILIX.Document.Utility.Zip
{
    public class MemoryZip
    {
        private const int ReadWriteBufferSize = 40960 - 1;
        private ZipOutputStream _zipOutputStream;
        private Stream _outputStream;
        private long _compressedSize;

        public MemoryZip():this(6)
        {
        }

        public MemoryZip(int compressionLevel):this(compressionLevel,new MemoryStream())
        {
        }

        public MemoryZip(int compressionLevel, string fileName)
        {
            // Only levels 0 to 10 inclusive are accepted. FileMode.Create truncates any existing
            // file at this path, and FileShare.None locks the file until the archive is closed.
            if ((compressionLevel >= 0 && compressionLevel <= 10) != true)
                throw new ArgumentOutOfRangeException("Compression Level should be between 0 and 10");

            if (fileName == null)
                throw new ArgumentNullException("fileName");

            InitializeMemoryZip(compressionLevel, new System.IO.FileStream (fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.None));
        }

        public MemoryZip(int compressionLevel, System.IO.Stream outputStream)
        {
            if ((compressionLevel >= 0 && compressionLevel <= 10) != true)
                throw new ArgumentOutOfRangeException("Compression Level should be between 0 and 10");

            if (outputStream == null)
                throw new ArgumentNullException("outputStream");
            if (outputStream.CanWrite != true)
                throw new ArgumentOutOfRangeException("outputStream",
                                                      "Output stream could not be writable");

            InitializeMemoryZip(compressionLevel, outputStream);
          
        }

        /// <summary>
        /// The compression level applies to every entry added afterwards.
        /// </summary>
        private void InitializeMemoryZip(int compressionLevel, System.IO.Stream outputStream)
        {
            _outputStream = outputStream;
            _zipOutputStream = new ZipOutputStream(_outputStream);
            _zipOutputStream.SetLevel(compressionLevel);
        }


        public Stream OutputStream
        {
            get { return _outputStream; }
        }

        public long CompressedSize
        {
            get { return _compressedSize;}
        }

        public void AddFile(string fileName)
        {
            AddFile(fileName, string.Empty);
        }

        public void AddFile(string fileName, string displayName)
        {
            if (fileName == null)
                throw new ArgumentNullException("fileName");

            if (!File.Exists(fileName) == true)
                throw new ArgumentOutOfRangeException("filename", "Cannot find the file specified");

            if (displayName != null)
                displayName = displayName.Trim();

            // A null or all-whitespace display name falls back to the bare file name, so
            // "C:\docs\a.txt" is stored as "a.txt".
            if (displayName == null || string.CompareOrdinal(displayName, string.Empty) ==0)
                displayName = System.IO.Path.GetFileName(fileName);

            var file = new FileInfo(fileName);

            // AddStream closes the opened file stream, so no file handle stays open after this
            // call.
            AddStream(file.OpenRead(), displayName, file.LastWriteTime);

            file = null;

        }


        public void AddStream(Stream stream, string displayname)
        {
            AddStream(stream, displayname, DateTime.Now);
        }

        public void AddStream(Stream stream, string displayname, DateTime lastModified)
        {
            AddStream(stream, displayname, lastModified, 0L);
        }

        public void AddStream(Stream stream, string displayname, DateTime lastModified, long streamLength)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");

            if (stream.CanRead != true)
                throw new ArgumentOutOfRangeException("stream", "Cannot read from input stream");

            // For a seekable stream the real length always replaces the streamLength argument. A
            // non-seekable stream relies on the caller's value, and the three-argument overload
            // passes 0.
            if (stream.CanSeek)
                streamLength = stream.Length;
            else
            {
                if (streamLength < 0L)
                    throw new ArgumentOutOfRangeException("streamLength", "stream length must be greater than 0");
            }

            try
            {

                // CleanName turns backslashes into forward slashes and drops any drive or leading
                // slash, so "Dir\Test.txt" is stored as "Dir/Test.txt".
                displayname = ZipEntry.CleanName(displayname);

                ZipEntry newZipEntry = new ZipEntry(displayname);
                // The entry size is declared before any data is written when it is known. It must
                // match the bytes that are actually written.
                if (stream.CanSeek || streamLength > 0L)
                    newZipEntry.Size = streamLength;
                newZipEntry.DateTime = lastModified;

                _zipOutputStream.PutNextEntry(newZipEntry);

                byte[] buffer = new byte[ReadWriteBufferSize + 1];

                int count = stream.Read(buffer, 0, buffer.Length);
                while (count > 0)
                {
                    _zipOutputStream.Write(buffer, 0, count);
                    _zipOutputStream.Flush();
                    count = stream.Read(buffer, 0, buffer.Length);;
                }

            }
            finally
            {
                // The input stream is always closed, even when writing fails, so the caller must
                // not reuse it.
                stream.Close();
            }
        }

        public void AddByteArray(byte[] buffer, string filename)
        {
            AddByteArray(buffer, filename, DateTime.Now);
        }

        public void AddByteArray(byte[] buffer, string filename, DateTime lastModifiedDate)
        {
            // The whole array is used as content, so the file size and the content size both equal
            // buffer.Length.
            AddByteArray(buffer, filename, lastModifiedDate, buffer.Length, buffer.Length);
        }


        /// <summary>
        /// Add a byte array into the memory zip file
        /// </summary>
        /// <param name="buffer">Byte array that contains the content</param>
        /// <param name="filename">Filename that will be shown in the memory zip. It does accept backslash directory. 
        /// i.e. Test.txt or Dir\Test.txt</param>
        /// <param name="lastModifiedDate">date usd by memory zip to update content(could be created date).</param>
        /// <param name="fileSize">File Size of the content</param>
        /// <param name="bufferContentSize">Content size in the buffer. Useful if array size is larger than the actual content size</param>
        public void AddByteArray(byte[] buffer, string filename, DateTime lastModifiedDate, long fileSize, int bufferContentSize)
        {
            AddByteArray(buffer, filename, lastModifiedDate, fileSize, bufferContentSize, 0);
        }

        /// <summary>
        /// Similar to AddByteArray, however allows additional startIndex in the content buffer. This allows the ability to resume the content addition in a byte array.
        /// </summary>
        /// <param name="buffer">Byte array containing the content</param>
        /// <param name="filename">File name that will be shown in the memory zip. It does accept backslash directory.
        /// i.e. Test.txt or Dir\Test.txt</param>
        /// <param name="lastModifiedDate">date usd by memory zip to update content(could be created date).</param>
        /// <param name="fileSize">File Size of the content (length of buffer if the buffer is entirely used)</param>
        /// <param name="bufferContentSize">Content size to be added from the buffer(useful if refferring to a memory location within the buffer)</param>
        /// <param name="startIndex">start position of the buffer content </param>
        public void AddByteArray(byte[] buffer, string filename, DateTime lastModifiedDate, long fileSize, int bufferContentSize, int startIndex)
        {
            if (buffer == null)
                throw new ArgumentNullException("buffer");

            if (filename == null || string.CompareOrdinal(filename, string.Empty) == 0)
                throw new ArgumentOutOfRangeException("filename", "Filename is either null or empty");

            // Unlike AddStream, an empty name is rejected here instead of being defaulted.
            filename = ZipEntry.CleanName(filename);

            ZipEntry zipEnt = new ZipEntry(filename);
            zipEnt.Size = fileSize;
            zipEnt.DateTime = lastModifiedDate;
            _zipOutputStream.PutNextEntry(zipEnt);

            // After this call the entry stays open, so AppendByteArray calls keep adding to this
            // same entry until the next Add call.
            AppendByteArray(buffer, startIndex, bufferContentSize);

        }

        /// <summary>
        /// Allows additional content to be added into the current memory zip entry
        /// </summary>
        /// <param name="buffer">byte array reference containing the contetn</param>
        /// <param name="startIndex">start pos of the content within the buffer</param>
        /// <param name="length">content size into the memory zip</param>
        public void AppendByteArray(byte[] buffer, int startIndex, int length)
        {
            // This writes into whichever entry was opened last, so an Add call must come first.
            _zipOutputStream.Write (buffer, startIndex, length);
            _zipOutputStream.Flush();
        }

        public void AppendByteArray(byte[] buffer, int length)
        {
            AppendByteArray(buffer, 0, length);
        }



        public void CloseMemoryZip(bool isGetContent)
        {
            
            _zipOutputStream.Finish();

            // CompressedSize is -1 when the length cannot be read.
            if (_zipOutputStream.CanSeek)
                _compressedSize = _zipOutputStream.Length;
            else
            {
                _compressedSize = -1;
            }

            // Closing the zip stream also closes the underlying output stream. No more entries can
            // be added after this.
            _zipOutputStream.Close();


        }

        public virtual byte[] CloseMemoryZip()
        {
            CloseMemoryZip(true);
            // Only in-memory output returns bytes, and ToArray still works on the closed
            // MemoryStream. File or other stream output returns null.
            if (_outputStream is MemoryStream == true)
                return ((MemoryStream)_outputStream).ToArray();
            return null;

        }




    }
}
