using System;

namespace MELRILIX.Document.ClientLogic.UI.Controls
{
    /// <summary>
    /// Represents the delegate that handles publish to portal event
    /// </summary>
    /// <param name="sender">the object that triggers the event.</param>
    /// <param name="e">EventArgs.</param>
    public delegate void PublishToClientPortalHandler(object sender, EventArgs e);
}
