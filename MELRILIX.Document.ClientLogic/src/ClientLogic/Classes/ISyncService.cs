/*
 * Contract with two parameterless operations: one refreshes the client list and the other
 * activates the application.
 */
namespace MELRILIX.Document.ClientLogic.Classes
{
    public interface ISyncService
    {
        void RefreshClientList();
        void ActivateApplication();
    }
}
