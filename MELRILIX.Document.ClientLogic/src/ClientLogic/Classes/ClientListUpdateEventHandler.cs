/*
 * Delegate for progress reports carrying ProgressChangedEventArgs; unlike a standard event
 * handler, its target returns a boolean to the caller.
 */
using System.ComponentModel;

namespace MELRILIX.Document.ClientLogic.Classes
{
    public delegate bool ClientListUpdateEventHandler(object sender, ProgressChangedEventArgs e);
}
