using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;

namespace MELRILIX.Document.RichClient
{
    [ClassInterface(ClassInterfaceType.None)]
    public class DirectEdit : IDirectEdit
    {
        public DirectEdit()
        {
            this.LogErrors = true;
        }
        /// <summary>
        /// Specifies whether or not to log errors upon failure of any method call.
        /// </summary>
        public bool LogErrors
        {
            get { return Utility.LogErrors; }
            set { Utility.LogErrors = value; }
        }

        /// <summary>
        /// Opens the document on the client
        /// </summary>
        /// <param name="fullFilePath">Document path which includes the file server name</param>
        public void DoDirectEdit(string fullFilePath)
        {
            string shareName = string.Empty;
            MappedDrive mappedDrive = null;
            try
            {
                if (!File.Exists(fullFilePath))
                {
                    throw new ApplicationException("Document not found in the specified path.");
                }
                //Strip server name
                shareName = fullFilePath;
                while ((shareName = Path.GetDirectoryName(shareName)) != null)
                {
                    if ((mappedDrive = NetworkShares.GetConnectedNetworkShare(shareName)) != null)
                    {
                        //Replace server share with local mapped drive name.
                        // The part of the path that named the share, in the path's own case.
                        fullFilePath = mappedDrive.LocalDriveName + fullFilePath.Substring(shareName.Length);
                        break;
                    }
                }
                ProcessStartInfo start = new ProcessStartInfo(fullFilePath);
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    // Mono's shell execute never hands a document to the desktop's opener, so
                    // xdg-open is started itself, as 001's GeneralFunctions.GetShellStartInfo does.
                    start = new ProcessStartInfo("xdg-open", "\"" + fullFilePath + "\"");
                    start.UseShellExecute = false;
                }
                Process.Start(start);
            }
            catch (System.ComponentModel.Win32Exception wex)
            {
                // No application is associated with the specified file for this operation.
                // Try invoking Windows dialog.
                try
                {
                    if (wex.NativeErrorCode == 1155)
                    {
                        ProcessStartInfo info = new ProcessStartInfo(fullFilePath);
                        info.ErrorDialog = true;
                        Process.Start(info);
                    }
                    else
                    {
                        throw;
                    }
                }
                catch (Exception ex)
                {
                    Utility.LogInfo(ex.ToString(), true);
                    throw new ApplicationException("Document could not be opened/Access denied.");
                }
            }
            catch (Exception ex)
            {
                Utility.LogInfo(ex.ToString(), true);
                throw new ApplicationException("Document could not be opened/Access denied.");
            }
        }
    }
}
