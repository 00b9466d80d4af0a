using System;

namespace MELRILIX.Document.ClientLogic.Classes
{
    /// <summary>
    /// Tells the host which document a direct edit is about and whether it is still being edited.
    /// </summary>
    public class DirectEditInfoUpdatedArgs : EventArgs
    {
        private string directEditFilePath = string.Empty;
        private bool directEditing;

        /// <summary>
        /// The name of the document being edited; the host keys its list of open edits on it.
        /// </summary>
        public string DirectEditFilePath
        {
            get { return directEditFilePath; }
            set { directEditFilePath = value; }
        }

        /// <summary>
        /// True while the document is open for edit, false once the edit has finished.
        /// </summary>
        public bool DirectEditing
        {
            get { return directEditing; }
            set { directEditing = value; }
        }
    }
}
