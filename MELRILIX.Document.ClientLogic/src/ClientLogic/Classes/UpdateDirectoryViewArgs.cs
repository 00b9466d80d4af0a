using System;

namespace MELRILIX.Document.ClientLogic.Classes
{
    /// <summary>
    /// Directory updation event's argument
    /// </summary>
    public class UpdateDirectoryViewArgs : EventArgs
    {
        #region Variables

        /// <summary>
        /// Directory title
        /// </summary>
        private string directoryTitle;

        /// <summary>
        /// Updated client routing information
        /// </summary>
        private ClientRoutingInfo updatedClientRoutingInfo;

        /// <summary>
        /// Empty arguments
        /// </summary>
        public static readonly UpdateDirectoryViewArgs Empty;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the directory title.
        /// </summary>
        /// <value>The directory title.</value>
        public string DirectoryTitle
        {
            // This is a plain holder. The title and routing info stay null unless the raiser sets
            // them.
            get { return directoryTitle; }
            set { directoryTitle = value; }
        }

        /// <summary>
        /// Gets or sets the updated routing info.
        /// </summary>
        /// <value>The updated routing info.</value>
        public ClientRoutingInfo UpdatedClientRoutingInfo
        {
            get { return updatedClientRoutingInfo; }
            set { updatedClientRoutingInfo = value; }
        }
        #endregion

    }
}
