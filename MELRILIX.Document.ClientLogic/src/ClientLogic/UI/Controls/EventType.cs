namespace MELRILIX.Document.ClientLogic.UI.Controls
{
    /// <summary>
    /// Enum the represents the type of event
    /// </summary>
    public enum EventType
    {
        /// <summary>
        /// progress being processed
        /// </summary>
        Started,
        /// <summary>
        /// progress completed
        /// </summary>
        Finished,
        /// <summary>
        /// progress has issue
        /// </summary>
        Error
    }
}
