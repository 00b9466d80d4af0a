/*
 * Wraps user32 and kernel32 calls for finding top-level windows by title, sending window messages,
 * and mapping a window handle to the executable name of its owning process. Handles are carried as
 * plain ints throughout. GetApplicationName leads to GetExeFromHandle, which gets the owning
 * process ID through GetWindowThreadProcessId and takes a Toolhelp process snapshot. It then walks
 * that snapshot with Process32First and Process32Next until the ID matches, and closes the
 * snapshot before returning the file name. The message constants pair with the SendMessage
 * overloads, which differ only in how lParam is passed.
 */
using Microsoft.VisualBasic;
using System.Runtime.InteropServices;

namespace MELRILIX.Document.VirtualDrive.Reminder
{
	internal sealed class Win32
	{
		public Win32()
		{
		}
	
		/// <summary>
		/// Message codes for SendMessage: get text, get text length, close and set text; BM_CLICK
		/// presses a button.
		/// </summary>
		public const short WM_GETTEXT = 0xD;
		 
		public const short WM_GETTEXTLENGTH = 0xE;
		 
		public const short WM_CLOSE = 0x10;
		 
		public const short WM_SETTEXT = 0xC;
		 
		public const int BM_CLICK = 0xF5;
		 
		/// <summary>
		/// Flag asking CreateToolhelp32Snapshot to include all processes in the system.
		/// </summary>
		private const int TH32CS_SNAPPROCESS = 0x2;
		 
		private const long MAX_PATH = 260;
		 
		/// <summary>
		/// With a null class name, FindWindow matches a top-level window of any class whose title
		/// equals the given one.
		/// </summary>
		[DllImport("user32", SetLastError=true, CharSet=CharSet.Ansi, ExactSpelling=true, EntryPoint="FindWindowA")]
		private static extern int FindWindow(string lpClassName, [MarshalAs(UnmanagedType.VBByRefStr)]ref string lpWindowName);
		[DllImport("user32", SetLastError=true, CharSet=CharSet.Ansi, ExactSpelling=true, EntryPoint="FindWindowExA")]
		public static extern int FindWindowEx(int hWnd1, int hwnd2, [MarshalAs(UnmanagedType.VBByRefStr)]ref string lpsz1, [MarshalAs(UnmanagedType.VBByRefStr)]ref string lpsz2);
		[DllImport("kernel32", SetLastError=true, CharSet=CharSet.Ansi, ExactSpelling=true, EntryPoint="CloseHandle")]
		private static extern int CloseHandle(int hObject);
		[DllImport("user32", SetLastError=true, CharSet=CharSet.Ansi, ExactSpelling=true, EntryPoint="GetWindowThreadProcessId")]
		private static extern int GetWindowThreadProcessId(int hwnd, ref int lpdwProcessId);
		[DllImport("kernel32", SetLastError=true, CharSet=CharSet.Ansi, ExactSpelling=true, EntryPoint="Process32First")]
		private static extern int ProcessFirst(int hSnapshot, ref PROCESSENTRY32 uProcess);
		[DllImport("kernel32", SetLastError=true, CharSet=CharSet.Ansi, ExactSpelling=true, EntryPoint="Process32Next")]
		private static extern int ProcessNext(int hSnapshot, ref PROCESSENTRY32 uProcess);
		[DllImport("kernel32", SetLastError=true, CharSet=CharSet.Ansi, ExactSpelling=true, EntryPoint="CreateToolhelp32Snapshot")]
		private static extern int CreateToolhelp32Snapshot(int lFlgas, int lProcessID);
		[DllImport("user32", SetLastError=true, CharSet=CharSet.Ansi, ExactSpelling=true, EntryPoint="SendMessageA")]
		public static extern int SendMessage(int hwnd, int wMsg, int wParam, [MarshalAs(UnmanagedType.LPStr)]string lParam);
		/// <summary>
		/// This overload passes lParam as a by-reference ANSI buffer, so the called window can
		/// write text back into the caller's string.
		/// </summary>
		[DllImport("user32", SetLastError=true, CharSet=CharSet.Ansi, ExactSpelling=true, EntryPoint="SendMessageA")]
		public static extern int SendMessage1(int hwnd, int wMsg, int wParam, [MarshalAs(UnmanagedType.VBByRefStr)]ref string lParam);
		/// <summary>
		/// The int overload is for numeric lParam values, such as 0 with WM_GETTEXTLENGTH or
		/// BM_CLICK.
		/// </summary>
		[DllImport("user32", SetLastError=true, CharSet=CharSet.Ansi, ExactSpelling=true, EntryPoint="SendMessageA")]
		public static extern int SendMessage(int hwnd, int wMsg, int wParam, int lParam);
		public static int FindWindowName(string title)
		{
			int result;
			string ClassName=null;
			// The result is 0 when no window has exactly this title.
			result = FindWindow(ClassName, ref title);
			return result;
		}
		public static string GetApplicationName(ref int hwnd)
		{
			return GetExeFromHandle(hwnd);
		}
		
		
		/// <summary>
		/// Field order and sizes match the ANSI Toolhelp PROCESSENTRY32, with the executable name
		/// as a 260-character inline buffer.
		/// </summary>
		private struct PROCESSENTRY32
		{
			public int dwSize ;
			public int cntUsage ;
			public int th32ProcessID ;
			public int th32DefaultHeapID ;
			public int th32ModuleID ;
			public int cntThreads ;
			public int th32ParentProcessID ;
			public int pcPriClassBase ;
			public int dwflags ;
			[VBFixedString(260), MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]public string szexeFile ;
		}
		/// <summary>
		/// Returns the window's thread ID, which is 0 for an invalid handle; GetExeFromHandle uses
		/// it only as a validity check.
		/// </summary>
		private static int GetThreadID(int hwnd)
		{
			int threadID = hwnd;
			int NewThreadID;
			int processId = 1;
			NewThreadID = GetWindowThreadProcessId(threadID, ref processId);
			return NewThreadID;
		}
		public static int GetProcessID(int hwnd)
		{
			int result = 0;
			GetWindowThreadProcessId(hwnd, ref result);
			return result;
		}
		private static string GetExeFromHandle(int hwnd)
		{
			int NewThreadID;
			int ProcessID;
			int hSnapshot;
			int status;
			string result = null;
			
			Win32.PROCESSENTRY32 MyProcess = new Win32.PROCESSENTRY32();
			
			NewThreadID = GetThreadID(hwnd);
			ProcessID = GetProcessID(hwnd);
			// Either value being 0 means the handle is not a live window, so an empty string is
			// returned without taking a snapshot.
			if (NewThreadID == 0 | ProcessID == 0)
			{
				return "";
			}
			
			
			hSnapshot = CreateToolhelp32Snapshot(TH32CS_SNAPPROCESS, 0);
			
			// A result of -1 is INVALID_HANDLE_VALUE, meaning the snapshot could not be created.
			if (hSnapshot == - 1)
			{
				return "";
			}
			
			// Process32First fails unless dwSize holds the structure size, so it is set before the
			// first call.
			MyProcess.dwSize = Strings.Len(MyProcess);
			status = ProcessFirst(hSnapshot, ref MyProcess);
			while (status != 0)
			{
				if (MyProcess.th32ProcessID == ProcessID)
				{
					// A match with an empty name, or no match at all, leaves result null, while
					// the earlier failures return an empty string; callers see both.
					if (MyProcess.szexeFile != "")
					{
						result = MyProcess.szexeFile;
					}
					break;
				}
				else
				{
					status = ProcessNext(hSnapshot, ref MyProcess);
				}
			}
			
			// The snapshot is closed on both exits from the loop, whether a match broke out or the
			// walk ran out of processes.
			CloseHandle(hSnapshot);
			
			return result;
		}
	}
	
}
