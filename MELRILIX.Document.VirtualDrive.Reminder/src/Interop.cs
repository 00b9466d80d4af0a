/*
 * Exposes kernel32's GetShortPathName, which writes a path's short form into a caller-sized
 * StringBuilder and returns a length.
 */
namespace MELRILIX.Document.VirtualDrive.Reminder
{
	using System.Runtime.InteropServices;
	using System.Text;
	public class Interop
	{
		[DllImport("kernel32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		public static extern int GetShortPathName(string longPath ,[MarshalAs(UnmanagedType.LPTStr)]StringBuilder ShortPath ,[MarshalAs(UnmanagedType.U4)]int bufferSize);
	}
}
