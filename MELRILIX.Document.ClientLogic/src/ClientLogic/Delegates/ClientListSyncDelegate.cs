/*
 * Parameterless delegate whose target returns a boolean when invoked.
 */
namespace MELRILIX.Document.ClientLogic.Delegates
{
    public delegate bool ClientListSyncDelegate();
}
