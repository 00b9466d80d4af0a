using System;
using System.Threading;
using System.Windows.Forms;

namespace DocumentServiceNotify
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application. One tray instance runs per user: a second
        /// start finds the first one and ends.
        /// </summary>
        [STAThread]
        static void Main()
        {
            EventWaitHandle instanceHandle;
            // Named handles are seen only inside their own process on Mono, so a running instance
            // is also looked for on its IPC channel.
            if (InstanceManager.IsApplicationInstanceAlreadyRunning(out instanceHandle) ||
                InstanceManager.ActivateRunningApplication())
            {
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Other programs refresh the client list through this instance's sync service.
            InstanceManager.StartIpcServer();
            Application.Run(new DocServiceNotify());
            // The handle marks this instance as running until the end.
            GC.KeepAlive(instanceHandle);
        }
    }
}
