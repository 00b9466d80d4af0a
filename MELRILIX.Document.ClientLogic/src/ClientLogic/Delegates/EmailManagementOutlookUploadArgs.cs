/*
 * Event arguments that pass a single ClientRoutingInfo from whoever raises the event to its
 * handlers, through a plain read-write property that stays null until it is set.
 */
using System;
using MELRILIX.Document.ClientLogic.Classes;
using MELRILIX.Document.Services.Entity;

namespace MELRILIX.Document.ClientLogic.Delegates
{
    /// <summary>
    /// Event arguments carrying the client routing information.
    /// </summary>
    public class EmailManagementOutlookUploadArgs : EventArgs
    {
        private ClientRoutingInfo clientInfo;

        public ClientRoutingInfo ClientInfo
        {
            get { return clientInfo; }
            set { clientInfo = value; }
        }
    }
}
