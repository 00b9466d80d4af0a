namespace MELRILIX.Document.RichClient {
    /// <summary>
    /// The values a page sets as ICheckIn.CheckInType: check in, or check in and keep the
    /// document checked out.
    /// </summary>
    public enum CheckInStatus {
        CheckedIn = 0,
        CheckedInCheckedOut = 1
    }
}
