/*
 * Writes a zip archive straight to a file: the base constructor creates the file at the given
 * path, and CloseZip finishes the archive through the base close.
 */
using System.IO;

namespace MELRILIX.Document.Utility.Zip
{
    public class FileZip : MemoryZip
    {
        private Stream _outputStream;
        private string _zipname;
        /// <summary>
        /// Uses compression level 6 by default.
        /// </summary>
        public FileZip(string zipName)
            : this(zipName, 6)
        {
        }

        public FileZip(string zipName, int level):base(level,zipName)
        {
            _zipname = zipName;
        }

        public string ZipName
        {
            get { return _zipname; }
        }

        public void CloseZip()
        {
            base.CloseMemoryZip();
        }


        /// <summary>
        /// Marked obsolete as an error so calls do not compile; the base version would return null
        /// here because the output is a file stream.
        /// </summary>
        [System.Obsolete("Call the CloseZip function instead", true)]
        public override byte[] CloseMemoryZip()
        {
            throw new System.NotSupportedException("Call the CloseZip function instead");
        }
    }
}
