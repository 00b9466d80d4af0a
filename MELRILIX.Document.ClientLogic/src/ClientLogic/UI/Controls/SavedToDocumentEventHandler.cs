using System;


namespace MELRILIX.Document.ClientLogic.UI.Controls
{
    /// <summary>
    /// Represents the delegate that handles Event after a file is saved to the document repository
    /// </summary> 
    /// <param name="sender">the object that triggers the event</param>
    /// <param name="e">EventArgs</param>  
    public delegate void SavedToDocumentEventHandler(object sender, EventArgs e);

}
