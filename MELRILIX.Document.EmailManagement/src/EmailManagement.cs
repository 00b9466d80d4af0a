using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using Outlook = Microsoft.Office.Interop.Outlook;
using AddinExpress.OL;
using AddinExpress.MSO;
using System.ComponentModel;
using MELRILIX.Document.ClientLogic.Classes;
using MELRILIX.Document.ClientLogic;

namespace MELRILIX.Document.EmailManagement
{
    #region "Delegates"
    public delegate void AddRecentFolderEventHandler(Object sender, MELRILIX.Document.ClientLogic.Delegates.RecentFolderEventArgs e);
    /// <summary>
    /// Plain EventArgs carries no data; handlers must rebuild the whole client list themselves.
    /// </summary>
    public delegate void BuildClientListEventHandler(Object sender, System.EventArgs e);
    /// <summary>
    /// Shares UpdateDirectoryViewArgs with UpdateDirectoryViewEventHandler, so one method can
    /// handle both title changes and view updates.
    /// </summary>
    public delegate void DirectoryTitleEventHandler(Object sender, UpdateDirectoryViewArgs e);
    /// <summary>
    /// Carries Windows Forms DragEventArgs, so handlers read the dragged data and set Effect to
    /// accept or refuse the drop.
    /// </summary>
    public delegate void DragRowsAsItemsEventHandler(object sender, DragEventArgs e);
    /// <summary>
    /// Uses the same ProgressChangedEventArgs as BackgroundWorker, so a worker's ProgressChanged
    /// percentage and UserState can be passed straight through.
    /// </summary>
    public delegate void ProgressEventHandler(object sender, ProgressChangedEventArgs e);
    public delegate void RefreshSearchResultsEventHandler(Object sender, System.EventArgs e);
    public delegate void UpdateDirectoryViewEventHandler(Object sender, UpdateDirectoryViewArgs e);
    #endregion

    /// <summary>
    /// References the string that you use to start your email search for keywords
    /// </summary>
    internal enum SearchActions
    {
        /// <summary>
        /// References the string used for a basic search.
        /// </summary>
        Word = 0,
        /// <summary>
        /// References the string used to start an advanced search.
        /// </summary>
        Advanced = 1
    }
}
