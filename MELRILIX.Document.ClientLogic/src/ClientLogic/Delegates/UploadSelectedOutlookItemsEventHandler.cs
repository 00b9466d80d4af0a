/*
 * Handler signature in the standard sender-and-EventArgs form, with no return value.
 */
using System;

namespace MELRILIX.Document.ClientLogic.Delegates
{
    public delegate void UploadSelectedOutlookItemsEventHandler(object sender, EventArgs e);
}
