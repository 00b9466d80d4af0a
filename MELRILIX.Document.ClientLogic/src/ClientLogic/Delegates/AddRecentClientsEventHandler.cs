/*
 * Handler signature that receives a sender and RecentFolderEventArgs and returns nothing.
 */
namespace MELRILIX.Document.ClientLogic.Delegates
{
    public delegate void AddRecentClientsEventHandler(object sender, RecentFolderEventArgs e);
}
