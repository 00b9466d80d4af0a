using MELRILIX.Document.ClientLogic.Classes;

namespace MELRILIX.Document.ClientLogic.UI.Controls
{
	/// <summary>
	/// Represents the delegate that handles the event after direct edits have been completed on a document
	/// </summary> 
	/// <param name="sender">the object that triggers the event</param>
	/// <param name="e">DirectEditInfoUpdatedArgs</param>  
	public delegate void DirectEditCompleteEventHandler(object sender, DirectEditInfoUpdatedArgs e);
}
