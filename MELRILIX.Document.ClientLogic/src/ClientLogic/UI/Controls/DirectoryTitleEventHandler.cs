using MELRILIX.Document.ClientLogic.Classes;

namespace MELRILIX.Document.ClientLogic.UI.Controls
{
	/// <summary>
	/// Represents the event handler for an updated view.
	/// </summary>
	public delegate void DirectoryTitleEventHandler(object sender, UpdateDirectoryViewArgs e);
}
