using MELRILIX.Document.ClientLogic.Classes;

namespace MELRILIX.Document.ClientLogic.UI.Controls
{
	/// <summary>
	/// Represents the delegate that handles an event to perform a Direct Edit operation
	/// </summary> 
	/// <param name="sender">the object that triggers the event</param>
	/// <param name="e">DirectEditInfoUpdatedArgs</param>  
	public delegate void PerformDirectEditEventHandler(object sender, DirectEditInfoUpdatedArgs e);
}
