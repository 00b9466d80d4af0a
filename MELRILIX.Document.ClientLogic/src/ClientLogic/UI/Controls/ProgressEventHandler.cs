using System;
using System.ComponentModel;

namespace MELRILIX.Document.ClientLogic.UI.Controls
{
    /// <summary>
    /// Represents the delegate that handles the Progress event
    /// </summary>
    /// <param name="sender">the object that triggers the event</param>
    /// <param name="e">ProgressChangedEventArgs</param>
    public delegate void ProgressEventHandler(object sender, ProgressChangedEventArgs e);
}
