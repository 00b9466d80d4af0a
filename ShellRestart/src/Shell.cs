/*
 * Restarts the Windows shell by finding the desktop window of class Progman, terminating the
 * process that owns it, and launching Explorer.exe again.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
namespace Shell_Restart
{
    class Shell
    {
        // 开启进程都有权限权限
        const int PROCESS_TERMINATE = 1;
        #region API函数申明

        [DllImport("kernel32.dll")]
        private static extern void TerminateProcess(IntPtr processHandle, uint exitCode);

        [DllImport("kernel32.dll")]
        private static extern IntPtr OpenProcess(uint desiredAccess, //接入权限
     bool inheritHandle,//句柄遗传性
     uint processId//进程id
     );

        [DllImport("kernel32.dll")]
        private static extern bool CloseHandle(IntPtr processHandle);

        [DllImport("kernel32.dll")]
        private static extern uint WinExec(string CommandLing, uint cmdShow);


        [DllImport("user32.dll")]
        private static extern uint GetWindowThreadProcessId(IntPtr handle, out uint processId);
        [DllImport("user32.dll")]
        private static extern IntPtr FindWindow(string className, string windowName);
        #endregion

        [STAThread]
        static void Main(string[] args)
        {

            try
            {
                var h = FindWindow("Progman", null); //转向桌面并获取句柄
                uint pid = 0;
                GetWindowThreadProcessId(h, out pid);//根据句柄获取pid
                // A zero pid means no owning process was found, so the kill step is skipped and
                // Explorer is still launched.
                if (pid != 0)
                {
                    IntPtr ptr = OpenProcess(PROCESS_TERMINATE, false, pid);
                    // OpenProcess returns a null handle on failure, so only a valid handle is
                    // terminated and then closed.
                    if (ptr != IntPtr.Zero)
                    {
                        TerminateProcess(ptr, 0);
                        // Releases the handle opened above once the process has been told to end
                        // with exit code 0.
                        CloseHandle(ptr);
                    }
                }
                // Runs whether or not the old shell was ended; the second argument is the
                // show-window mode.
                WinExec("Explorer.exe", 5);
            }
            catch (Exception ex)
            {
                // 异常处理
                Console.WriteLine(ex.ToString());
            }
     
        }
    }
}
