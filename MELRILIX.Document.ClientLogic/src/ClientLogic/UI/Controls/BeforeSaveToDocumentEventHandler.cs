using System.ComponentModel;

namespace MELRILIX.Document.ClientLogic.UI.Controls
{
    /// <summary>
    /// Represents the delegate that handles Event before a file is saved to the document repository
    /// </summary> 
    /// <param name="sender">the object that triggers the event</param>
    /// <param name="e">CancelEventArgs</param>  
    public delegate void BeforeSaveToDocumentEventHandler(object sender, CancelEventArgs e);

}
