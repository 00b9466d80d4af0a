using MELRILIX.Document.ClientLogic.Classes;
namespace MELRILIX.Document.ClientLogic.UI.Controls
{
	/// <summary>
	/// Represents the delegate that handles the events when the entity values in a dataset are updated from an UI control.
	/// </summary>
	public delegate void SearchEntitiesUpdatedEventHandler(object sender, AdvancedSearchArgs e);
}
