using System;

namespace MELRILIX.Document.ClientLogic.UI.Controls
{
    /// <summary>
    /// Represents the delegate that handles Event after datasource in ClientLogic component were loaded
    /// </summary>
    /// <param name="sender">the object that triggers the event.</param>
    /// <param name="e">EventArgs.</param>
    public delegate void DataSourcesUpdatedEventHandler(object sender, EventArgs e);
}
