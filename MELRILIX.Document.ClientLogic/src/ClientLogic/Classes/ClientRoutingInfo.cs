using System;
using MELRILIX.Document.Services.Entity;
using System.Windows.Forms;
using DocServices = MELRILIX.Document.PfxDocument.Classes.PfxDocumentServices;
namespace MELRILIX.Document.ClientLogic.Classes
{
    /// <summary>
    /// Property holder for routing data; the string fields start as null and the value types start
    /// at their defaults (0 and Guid.Empty).
    /// </summary>
    public class ClientRoutingInfo
    {
        /// <summary>
        /// get or set client list node name
        /// </summary>
        public string ClientListNodeName
        {
            get { return clientListNodeName; }
            set { clientListNodeName = value; }
        }

        /// <summary>
        /// get or set office id
        /// </summary>
        public int OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        /// <summary>
        /// get or set client guid
        /// </summary>
        public Guid ClientGuid
        {
            get { return clientGuid; }
            set { clientGuid = value; }
        }

        /// <summary>
        /// get or set folder code
        /// </summary>
        public int FolderCode
        {
            get { return folderCode; }
            set { folderCode = value; }
        }

        /// <summary>
        /// get or set node xpath
        /// </summary>
        public string NodeXPath
        {
            get { return nodeXPath; }
            set { nodeXPath = value; }
        }

        /// <summary>
        /// get or set Company Id.
        /// </summary>
        public string CompanyId
        {
            get { return companyId; }
            set { companyId = value; }
        }

        /// <summary>
        /// get or set folder name.
        /// </summary>
        public string FolderName
        {
            get { return folderName; }
            set { folderName = value; }
        }

        private string clientListNodeName = null;
        private int officeId;
        private Guid clientGuid;
        private int folderCode;
        private string nodeXPath = null;
        private string companyId = null;
        private string folderName = null;
    }
}
