using System;


namespace MELRILIX.Document.ClientLogic.UI.Controls
{

	/// <summary>
	/// Represents the event handler that indicates that the values in the AdvancedSearchResults typed dataset indicate that the search results should be refreshed
	/// </summary>
	public delegate void RefreshSearchResultsEventHandler(object sender, System.EventArgs e);
}
