/*
 * Holds a parent file, its ID, its metadata, a store ID and a list of child metadata entries as
 * plain get/set properties, with no checks or logic of its own.
 */
using System.Windows.Forms;

using MELRILIX.Document.Services;
using MELRILIX.Document.Services.Entity;

namespace MELRILIX.Document.ClientLogic.Classes
{
    public class ContainerFileMetadataCollection
    {
        #region Variables
        /// <summary>
        /// Starts as an empty list, so callers can add children at once; the setter can still
        /// replace it, even with null.
        /// </summary>
        MetadataEntityList childrenMetadataList = new MetadataEntityList();
        string parentFileID;
        /// <summary>
        /// Typed as object, so callers must cast it back themselves.
        /// </summary>
        object parentFile;
        string outlookStoreID;        
        /// <summary>
        /// Stays null until a caller assigns it, like the other fields except the list.
        /// </summary>
        MetadataEntity parentFileMetadata;
        #endregion

        #region Properties
        public MetadataEntityList ChildrenMetadataList
        {
            get { return childrenMetadataList; }
            set { childrenMetadataList = value; }
        }

        public string OutlookStoreID
        {
            get { return outlookStoreID; }
            set { outlookStoreID = value; }
        }       

        public object ParentFile
        {
            get { return parentFile; }
            set { parentFile = value; }
        }

        public string ParentFileID
        {
            get { return parentFileID; }
            set { parentFileID = value; }
        }

        public MetadataEntity ParentFileMetadata
        {
            get { return parentFileMetadata; }
            set { parentFileMetadata = value; }
        }
        #endregion
    }
}
