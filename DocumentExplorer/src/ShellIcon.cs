using System.Drawing;
using System.IO;

namespace DocumentExplorer
{
  /// <summary>
  /// The desktop's small icon for a file type, found from a bare file name: an empty temporary
  /// file with the same extension is asked for its associated icon.
  /// </summary>
  internal static class ShellIcon
  {
    public static Icon GetSmallIcon(string fileName)
    {
      string tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + Path.GetExtension(fileName));
      File.Create(tempFile).Close();
      try
      {
        using (Icon icon = Icon.ExtractAssociatedIcon(tempFile))
        {
          return new Icon(icon, 16, 16);
        }
      }
      finally
      {
        File.Delete(tempFile);
      }
    }
  }
}
