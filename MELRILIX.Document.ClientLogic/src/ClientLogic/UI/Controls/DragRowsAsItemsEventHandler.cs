using System.Windows.Forms;

namespace MELRILIX.Document.ClientLogic.UI.Controls
{
    /// <summary>
    /// Represents the delegate that handles the event after dragging rows as items
    /// </summary>
    /// <param name="sender">the object that triggers the event</param>
    /// <param name="e">DragEventArgs</param>
    public delegate void DragRowsAsItemsEventHandler(object sender, DragEventArgs e);
}
