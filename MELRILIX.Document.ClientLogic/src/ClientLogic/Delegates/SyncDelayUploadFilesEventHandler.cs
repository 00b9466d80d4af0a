/*
 * Handler signature that takes a sender and EmailManagementOutlookUploadArgs and returns nothing.
 */
namespace MELRILIX.Document.ClientLogic.Delegates
{
    public delegate void SyncDelayUploadFilesEventHandler(object sender, EmailManagementOutlookUploadArgs e);
}
