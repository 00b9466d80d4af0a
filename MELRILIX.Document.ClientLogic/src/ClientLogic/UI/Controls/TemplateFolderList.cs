/*
 * Builds the template folders for one client from the company template XML in the session's cached
 * client list. The constructor finds the client row by GUID and parses its template XML. It then
 * turns each child of the root element into a TemplateFolder, which carries a ClientRoutingInfo
 * holding the folder code and name and the client's company and office IDs.
 */
using System;

namespace MELRILIX.Document.ClientLogic.UI.Controls
{
    class TemplateFolder
    {
        public Guid ClientGuid
        {
            get { return _clientGuid; }
            set { _clientGuid = value; }
        }
        private Guid _clientGuid;

        public Classes.ClientRoutingInfo ClientInfo
        {
            get { return _clientInfo; }
            set { _clientInfo = value; }
        }
        private Classes.ClientRoutingInfo _clientInfo;

        public string FolderName
        {
            get { return _folderName; }
            set { _folderName = value; }
        }
        private string _folderName;

        public int FolderIcon
        {
            get { return _folderIcon; }
            set { _folderIcon = value; }
        }
        private int _folderIcon;
    }

    class TemplateFolderList : System.Collections.ArrayList
    {
        public TemplateFolderList(string clientGuid)
        {
            System.Xml.XmlDocument templates = new System.Xml.XmlDocument();
            // Single quotes in the GUID are doubled so the DataTable filter reads it as one string
            // literal, and a null GUID is matched as an empty string; indexing [0] throws when no
            // row matches.
            DataSets.clientListCache.ClientRow clientRow = (DataSets.clientListCache.ClientRow)Classes.UserSessionManager.ClientList.Client.Select("ClientGuid = '" + (clientGuid ?? string.Empty).Replace("'", "''") + "'")[0];
            templates.LoadXml(clientRow.CompanyTemplatesRow.Template);
            foreach (System.Xml.XmlNode node in templates.DocumentElement.ChildNodes)
            {
                TemplateFolder folder = new TemplateFolder();
                folder.ClientGuid = clientRow.ClientGuid;
                folder.FolderName = node.Attributes["n"].Value;
                folder.FolderIcon = 1;
                Classes.ClientRoutingInfo clientInfo = new global::MELRILIX.Document.ClientLogic.Classes.ClientRoutingInfo();
                clientInfo.ClientGuid = clientRow.ClientGuid;
                clientInfo.ClientListNodeName = "d";
                clientInfo.CompanyId = clientRow.CompanyRow.CompanyID;
                // The "c" attribute must parse as an integer, or int.Parse throws; a missing "c"
                // or "n" attribute throws before this folder is added.
                clientInfo.FolderCode = int.Parse(node.Attributes["c"].Value);
                clientInfo.FolderName = node.Attributes["n"].Value;
                clientInfo.NodeXPath = "//Client[@ClientGuid = '" + clientRow.ClientGuid + "']";
                clientInfo.OfficeId = clientRow.CompanyRow.OfficeID;
                folder.ClientInfo = clientInfo;
                this.Add(folder);
            }
        }
    }
}
