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
            bool running = InstanceManager.IsApplicationInstanceAlreadyRunning(out instanceHandle);
            // Named handles are seen only inside their own process on Mono, so the running
            // instance is also asked on its IPC channel, which brings it forward.
            if (InstanceManager.ActivateRunningApplication() || running)
            {
                return;
            }
            // Mono's HttpWebRequest waits on tasks whose continuations, on a thread with this
            // context (this one, and a watcher thread once it has shown a message box), are
            // posted to this thread: a Sync Client List waiting here for an answer then waited
            // for the request's timeout. Without it they run on the thread pool.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Other programs refresh the client list through this instance's sync service.
            System.Runtime.Remoting.Channels.IChannel ipcChannel = InstanceManager.StartIpcServer();
            Application.Run(new DocServiceNotify());
            // A start after this one finds no instance to ask.
            System.Runtime.Remoting.Channels.ChannelServices.UnregisterChannel(ipcChannel);
            // The handle marks this instance as running until here.
            instanceHandle.Close();
            // Mono aborts the watchers' threads when Main returns, and one caught waiting before
            // an upload shows the abort in a message box that keeps the process; ended here they
            // go with the process, as on .NET. Not when a host runs this in a domain of its own.
            if (AppDomain.CurrentDomain.IsDefaultAppDomain())
                Environment.Exit(0);
        }
    }
}
