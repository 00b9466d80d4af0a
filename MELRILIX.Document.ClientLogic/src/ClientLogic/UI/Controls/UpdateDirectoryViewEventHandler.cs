using MELRILIX.Document.ClientLogic.Classes;

namespace MELRILIX.Document.ClientLogic.UI.Controls
{
	/// <summary>
	/// Represents the delegate the handles an event that indicates that properties of a directory in the Directory View should be updated.
	/// </summary>
	public delegate void UpdateDirectoryViewEventHandler(object sender, UpdateDirectoryViewArgs e);

}
