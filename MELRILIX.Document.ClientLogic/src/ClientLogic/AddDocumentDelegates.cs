/*
 * Declares the enums and delegate signatures shared by the client logic: actions for a document
 * being added, folder states, logging levels, message save options, and handler signatures for
 * upload, detach, delete, metadata-edit and release events, several of which take event-argument
 * types nested in AddDocument.
 */
using System;
using MELRILIX.Document.Services.Entity;

namespace MELRILIX.Document.ClientLogic
{
    public enum AddDocumentActions
    {
        /// <summary>
        /// Explicit numbers keep each member's value fixed if members are reordered or inserted.
        /// </summary>
        Upload = 0,
        DetachAndUpload = 1,
        Ignore = 2,
        Delete = 3
    }

    /// <summary>
    /// Being internal, only this assembly can declare or invoke this signature.
    /// </summary>
    internal delegate ClientEntityList ClientEntityListCreatedDelegate(int officeID, string organizationCode, string startingCharacter, string clientIDStartingCharacter);

    public delegate void DeleteFromParentEventHandler(object sender, AddDocument.DeleteAttachmentsEventArgs del);

    public delegate void DetachAndUploadEventHandler(object sender, AddDocument.DetachAndUploadEventArgs detach);

    public delegate bool DirectEditCompleteDelegate(object sender, MetadataEntity md);

    public delegate bool DirectEditDelegate(object sender, MetadataEntity md);

    public delegate void DocumentsUploadEventHandler(object sender, AddDocument.AddDocumentEventArgs upload);

    public delegate void EditMetadataEventHandler(object sender, AddDocument.AddDocumentEventArgs add);

    public enum FolderStates
    {
        Open = 0,
        Closed = 1
    }

    public delegate void InterruptUploadEventHandler(object sender, AddDocument.AddDocumentEventArgs upload);

    public enum LoggingLevel
    {
        /// <summary>
        /// Values rise from Silent 0 to Debug 3, so levels compare in order of detail.
        /// </summary>
        Silent = 0,
        Normal = 1,
        Verbose = 2,
        Debug = 3
    }

    public enum OutlookMessageSaveOptions
    {
        FullMessage = 0,
        MessageOnly = 1,
        MessageAndAttachmentsSeparated = 2,
        AttachementsOnly = 3
    }

    public delegate void ReleaseAllMessagesEventHandler(object sender, EventArgs e);
}
