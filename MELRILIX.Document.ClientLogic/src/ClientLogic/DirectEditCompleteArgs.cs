using System;

using MELRILIX.Document.Services.Entity;

namespace MELRILIX.Document.ClientLogic
{
    /// <summary>
    /// Carries the metadata of a document whose direct edit has started or finished.
    /// </summary>
    public class DirectEditCompleteArgs : EventArgs
    {
        /// <summary>
        /// The final Metadata for the edited file.
        /// </summary>
        public MetadataEntity FinalMetadata;

        /// <summary>
        /// Constructor for the DirectEditCompleteArgs class.
        /// </summary>
        /// <param name="finalMetadata">The final Metadata for the file that has finished editing.</param>
        public DirectEditCompleteArgs(MetadataEntity finalMetadata)
        {
            this.FinalMetadata = finalMetadata;
        }
    }
}
