using System;
using MELRILIX.Document.ClientLogic.Classes;

namespace MELRILIX.Document.ClientLogic.Delegates
{
    /// <summary>
    /// Names the client folder that was just used, so the host can add it to the recent folders.
    /// </summary>
    public class RecentFolderEventArgs : EventArgs
    {
        private ClientRoutingInfo clientInfo;
        private string folderName;

        /// <summary>
        /// Routing information of the folder; null until the raiser assigns it.
        /// </summary>
        public ClientRoutingInfo ClientInfo
        {
            get { return clientInfo; }
            set { clientInfo = value; }
        }

        /// <summary>
        /// The folder's display name, as shown in the recent folders list.
        /// </summary>
        public string FolderName
        {
            get { return folderName; }
            set { folderName = value; }
        }
    }
}
