/*
 * Keeps one instance running through a system-wide named event and lets a later launch hand off to
 * the first over IPC remoting. A launch checks for the event; if it exists, it asks the running
 * instance's published sync service to activate, otherwise it holds the new event and publishes
 * SyncService itself.
 */
using System;
using System.Threading;
using MELRILIX.Document.ClientLogic.Classes;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Ipc;

namespace DocumentServiceNotify
{
    internal class InstanceManager
    {
        public static bool IsApplicationInstanceAlreadyRunning(out EventWaitHandle eventWaitHandle)
        {
            eventWaitHandle = null;
            bool doesNotExist = false;
            try
            {
                // OpenExisting throws when no event with this name exists, and that exception is
                // the "not running" signal.
                eventWaitHandle = EventWaitHandle.OpenExisting(InstanceName);
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                doesNotExist = true;
            }

            if (doesNotExist)
            {
                // Creating the event claims the name, so later launches open it and return true.
                eventWaitHandle = new
                EventWaitHandle(false, EventResetMode.AutoReset, InstanceName);
                return false;
            }
            return true; 
        }
        public static IpcChannel StartIpcServer()
        {
            IpcChannel ipcChannel = new IpcChannel(SyncHelper.IpcServerName);
            ChannelServices.RegisterChannel(ipcChannel, false);
            // Singleton mode routes every client call to one shared SyncService object.
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(SyncService), "SyncService", WellKnownObjectMode.Singleton);
            return ipcChannel;
        }
        /// <summary>
        /// Asks the running instance, through the sync service it publishes, to come forward.
        /// Returns false when no instance answers on the IPC channel.
        /// </summary>
        public static bool ActivateRunningApplication()
        {
            try
            {
                // This URL must match the channel name and URI registered in StartIpcServer.
                ISyncService runningService = (ISyncService)Activator.GetObject(typeof(ISyncService), "ipc://" + SyncHelper.IpcServerName + "/SyncService");
                runningService.ActivateApplication();
                return true;
            }
            catch (Exception)
            {
                // Any failure, such as no server on the channel, becomes false.
                return false;
            }
        }

        private static string InstanceName = "DocumentServiceNotify.exe_{505445B8-E9BE-4166-A966-8F6B08DD8844}";
    }
}
