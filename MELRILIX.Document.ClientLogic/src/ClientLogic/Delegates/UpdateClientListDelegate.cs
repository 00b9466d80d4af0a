/*
 * Parameterless delegate with no return value; any method of that shape can be its target.
 */
namespace MELRILIX.Document.ClientLogic.Delegates
{
    public delegate void UpdateClientListDelegate();
}
