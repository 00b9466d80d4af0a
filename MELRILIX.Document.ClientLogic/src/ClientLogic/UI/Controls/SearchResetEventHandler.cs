using MELRILIX.Document.ClientLogic.Classes;

namespace MELRILIX.Document.ClientLogic.UI.Controls
{
	/// <summary>
	/// Represents the delegate that reset the tag and document views during a cloud search in desktop mode.
	/// </summary>
	public delegate void SearchResetEventHandler(object sender, AdvancedSearchArgs e);
}
