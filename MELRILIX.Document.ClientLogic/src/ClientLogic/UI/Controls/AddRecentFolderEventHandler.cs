/*
 * Has the same parameters as AddRecentClientsEventHandler but is a separate delegate type, so an
 * instance of one cannot be assigned to the other without wrapping.
 */
using MELRILIX.Document.ClientLogic.Delegates;

namespace MELRILIX.Document.ClientLogic.UI.Controls
{
    public delegate void AddRecentFolderEventHandler(object sender, RecentFolderEventArgs e);
}
