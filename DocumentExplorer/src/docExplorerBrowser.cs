/*
 * The main explorer window. Loading moves the user session start onto a thread-pool thread while a
 * marquee overlay covers the disabled body. The form's UI is then filled back on the UI thread.
 * The upper panes browse local drives: a tree view whose folders load one level at a time on
 * expand, and a list view holding the files and folders of the selected directory. The lower panes
 * link the client list to the document grid through events. The vertical search tool's entities go
 * to a multi-office search service, and the results are converted into document entities for the
 * grid. Direct-edit state lives in two parallel lists that are checked when the form closes, and
 * most handlers first call UpdateStatus to refresh the connection indicator.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using MELRILIX.Document.ClientLogic;
using MELRILIX.Document.ClientLogic.Classes;
using MELRILIX.Document.ClientLogic.DataSets;
using MELRILIX.Document.ClientLogic.DataSets.clientListCacheTableAdapters;
using MELRILIX.Document.ClientLogic.Delegates;
using MELRILIX.Document.ClientLogic.UI.Controls;
using MELRILIX.Document.ClientLogic.UI.Forms;
using MELRILIX.Document.Services.Entity;
using MELRILIX.Document.PfxDocument.Classes;
using DocumentSearch = global::DocumentSearch1;

namespace DocumentExplorer
{
  public partial class docExplorerBrowser : System.Windows.Forms.Form
  {
    #region Vars/Delegates

    /// <summary>
    /// Parallel to DirectEditDocNames: the flag at index i belongs to the path at index i. Every
    /// add or remove must touch both lists at the same position, or closing the form reports the
    /// wrong files.
    /// </summary>
    private List<bool> DocsOpenForEdit = new List<bool>();
    private List<string> DirectEditDocNames = new List<string>();

    /// <summary>
    /// Extensions whose shell icon has already been added to smallIconList, in insertion order.
    /// LoadFilesForDirectory clears it together with both image lists, so a position here maps
    /// directly to an image index (plus one when the folder icon takes index 0).
    /// </summary>
    private List<string> virtualFileExtensionList = new List<string>();

    private int splitterReturnPosition = 25;

    /// <summary>
    /// Matches the AsyncCallback signature so UpdateClientListPanelAsync can pass itself to Invoke
    /// and run again on the UI thread.
    /// </summary>
    private delegate void ClientListUpdateDelegate(System.IAsyncResult ar);

    /// <summary>
    /// Created in LoadForms only after a successful login. The client-list sync menu uses it, and
    /// that menu also requires a logged-in user.
    /// </summary>
    private MELRILIX.Document.ClientLogic.Classes.SyncService _syncService;

    #endregion

    #region Constructor/Funcs
    public docExplorerBrowser()
    {
      // Subscribed before InitializeComponent, so Resize can already fire while no overlay exists;
      // the handler checks for null for that reason.
      Resize += new EventHandler(docExplorerBrowser_Resize);

      InitializeComponent();
      // Keeps the client panel from loading clients before a user session exists. LoadForms clears
      // this flag once the session is up and the lists are populated.
      this.clientListPanel.SkipLoadingClients = true;
    }

    /// <summary>
    /// The overlay is shown and the body disabled on the UI thread first. The slow session start
    /// then runs on a pool thread so the window can paint meanwhile.
    /// </summary>
    private void docExplorerBrowser_Load(object sender, EventArgs e)
    {
      ShowSyncProgressBar();
      ThreadPool.QueueUserWorkItem(LoadForms);
    }

    /// <summary>
    /// Runs on a thread-pool thread; the parameter exists only to match the WaitCallback signature.
    /// All control access inside goes through Invoke.
    /// </summary>
    private void LoadForms(object nothing)
    {
      MethodInvoker Q = null;
      MethodInvoker mi = null;

      try
      {
        // Runs off the UI thread. Its result decides whether the UI is populated and whether the
        // form stays open.
        UserSessionManager.CurrentInstance.StartUserSession();

        if (UserSessionManager.CurrentInstance.IsUserLoggedIn)
        {
          _syncService = new SyncService();
          if(Q == null)
            Q = delegate()
                {
                  PopulateDriveList();
                  vertSearchTool.Hide();
                  // Collapses the search pane to a strip just wide enough for the 22-pixel
                  // activation button. For example, a form 800 wide puts the splitter at 776.
                  this.searchToolDocExplorerSplitPanel.SplitterDistance = Size.Width - 24;
                  this.clientListPanel.PopulateClientLists();
                  this.docStatusStripLabel.Text = UserSessionManager.CurrentInstance.DocService.ConnectionStatus.ToString();

                  this.UpdateStatus(MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.ConnectionStatus);
                  this.vertSearchTool.LoadVerticalSearch();
                  // Cleared only after PopulateClientLists has run and the search tool is loaded,
                  // so RefreshDataSources is the first load that is not skipped.
                  this.clientListPanel.SkipLoadingClients = false;
                  this.clientListPanel.RefreshDataSources();
                };

          // Invoke blocks this pool thread until the UI work has finished, so the finally block
          // runs only after population.
          Invoke(Q);

        }
      }
      catch (Exception ex)
      {
        // The error is only logged. The finally block still decides between removing the overlay
        // and closing the window.
        LogFunctions.WriteLog(ex);
      }
      finally
      {
        // Marshalled to the UI thread. With no logged-in user (failed login, or an exception
        // before login) the window closes; otherwise the overlay is removed and the body
        // re-enabled.
        if (mi == null)
          mi = delegate()
                 {
                   if (UserSessionManager.CurrentInstance.IsUserLoggedIn)
                   {
                     HideSyncProgressBar();
                   }
                   else
                   {
                     Close();
                   }
                 };
        Invoke(mi);

      }

    }

    /// <summary>
    /// Refreshes the connection indicator, then records the client carried by the event as a recent
    /// folder.
    /// </summary>
    private void docClientListPanel_AddRecentClients(object sender, RecentFolderEventArgs e)
    {
      UpdateStatus(MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.ConnectionStatus);
      DocumentFunctions.AddRecentFolder(e.ClientInfo);
    }

    private void docClientListPanel_UpdatedocumentGrid(object sender, UpdateDirectoryViewArgs e)
    {
      UpdateStatus(MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.ConnectionStatus);
    }

    /// <summary>
    /// Any exception that escapes PerformSearch is logged wrapped in a message telling the user to
    /// resync. This covers the setup steps before PerformSearch's own try block, such as
    /// UpdateSearchEntities.
    /// </summary>
    private void vertSearchTool_DoSearch(object sender, AdvancedSearchArgs e)
    {
      UpdateStatus(MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.ConnectionStatus);

      try
      {
          PerformSearch();
      }
      catch (Exception ex)
      {
          LogFunctions.WriteLog(new Exception("There is an error in your client list data. You need to close your client, sync your data files and client list and try again.", ex));
      }
  }

    private void vertSearchTool_ResetSearch(object sender, AdvancedSearchArgs e)
    {
      UpdateStatus(MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.ConnectionStatus);
    }

    /// <summary>
    /// Same as the structured search handler, except that it runs the word search, which sends
    /// whatever entities the tool currently holds.
    /// </summary>
    private void documentvertvertSearchTool_DoSearch(object sender, AdvancedSearchArgs e)
    {
      UpdateStatus(MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.ConnectionStatus);
      PerformWordSearch();
    }


    /// <summary>
    /// The session's current client is set before the grid updates, so code reading
    /// CurrentClientInfo during the grid refresh sees the newly chosen client.
    /// </summary>
    private void clientListPanel_UpdatedocumentGrid(object sender, UpdateDirectoryViewArgs e)
    {
      UpdateStatus(MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.ConnectionStatus);
      UserSessionManager.CurrentInstance.CurrentClientInfo = e.UpdatedClientRoutingInfo;
      documentGrid.UpdateDirectoryView(e.UpdatedClientRoutingInfo);
    }

    private void documentGrid_DirectoryTitleEvent(object sender, UpdateDirectoryViewArgs e)
    {
      UpdateStatus(MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.ConnectionStatus);
    }

    private void searchToolDocExplorerSplitPanel_Click(object sender, EventArgs e)
    {
      this.searchActivateButton_Click(sender, e);
    }

    /// <summary>
    /// Only user-initiated closes and Windows shutdown prompt about open direct edits and clean up
    /// temp files; other close reasons skip both.
    /// </summary>
    private void docExplorerBrowser_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.WindowsShutDown)
      {
        if (DocsOpenForEdit != null)
        {
          // True when at least one tracked document is still flagged as open for direct edit.
          if (DocsOpenForEdit.Contains(true))
          {
            string message;
            message = @"You are still Direct Editing files from ProSystem fx Document: " + "\r";
            foreach (string docName in DirectEditDocNames)
            {
              // Looks up the flag that sits at the same index as the path in the parallel list.
              // Only flagged paths are listed, and each by its file name alone, so
              // C:\work\plan.docx shows as plan.docx.
              if (DocsOpenForEdit[DirectEditDocNames.IndexOf(docName)])
              {
                FileInfo cDoc = new FileInfo(docName);
                message = message + cDoc.Name + "\r";
              }
            }
            message = message + "If you close Document Explorer, your document will not automatically check in. You must perform \"Check-In\" to save these changes. \n\n Are you sure you want to close?";
            // Answering No cancels the close and also skips the temp-file cleanup below, so those
            // files survive until a close that goes ahead.
            if (MessageBox.Show(this, message, "Direct Edit Error", MessageBoxButtons.YesNo) == DialogResult.No)
            {
              e.Cancel = true;
              return;
            }
          }

          // Delete the temp files recorded in the user settings each time the app closes.
          if (UserSessionManager.CurrentInstance.DocUserSettings.TempFilesToDelete != null)
          foreach (string s in UserSessionManager.CurrentInstance.DocUserSettings.TempFilesToDelete)
          {
            FileInfo fi = new FileInfo(s);

            if (fi.Exists)
            {
              try
              {
                // Resetting attributes to Normal clears read-only, which would otherwise make
                // Delete throw.
                fi.Attributes = FileAttributes.Normal;
                fi.Delete();
              }
              catch (Exception ex)
              {
                // A failure on one file is logged and the loop carries on with the rest of the
                // list.
                LogFunctions.WriteLog(ex, false);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Keeps the two parallel lists in step. An untracked path that starts editing is appended to
    /// both. A tracked path that starts editing gets its flag set to true. A tracked path that
    /// stops editing is removed from both.
    /// </summary>
    private void documentGrid_PerformDirectEdit(object sender, DirectEditInfoUpdatedArgs e)
    {
      if (!DirectEditDocNames.Contains(e.DirectEditFilePath) && e.DirectEditing)
      {
        DirectEditDocNames.Add(e.DirectEditFilePath);
        DocsOpenForEdit.Add(e.DirectEditing);
      }
      else
      {
        if (e.DirectEditing)
        {
          DocsOpenForEdit[DirectEditDocNames.IndexOf(e.DirectEditFilePath)] = true;
        }

        if (!e.DirectEditing)
        {
          DirectEditDocNames.IndexOf(e.DirectEditFilePath);
          // The index is computed before Remove runs. Removing the path first would make IndexOf
          // return -1 for this RemoveAt.
          DocsOpenForEdit.RemoveAt(DirectEditDocNames.IndexOf(e.DirectEditFilePath));
          DirectEditDocNames.Remove(e.DirectEditFilePath);
        }
      }

    }

    /// <summary>
    /// Drops the document's pair from both lists, in the same order as above: remove by index
    /// first, then remove the path.
    /// </summary>
    private void documentGrid_CompleteDirectEdit(object sender, DirectEditInfoUpdatedArgs e)
    {
      DocsOpenForEdit.RemoveAt(DirectEditDocNames.IndexOf(e.DirectEditFilePath));
      DirectEditDocNames.Remove(e.DirectEditFilePath);
    }

    /// <summary>
    /// Builds the client, document and word search entities for the chosen company and stores them
    /// on the search tool. The company is either the one selected in the tool or the user's default
    /// organization.
    /// </summary>
    internal void BuildWordSearchElements(string wordSearchString)
    {
      PfxDocumentServices pfxDoc = MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService;

      clientListCache.AccountRow myAccount =
        (clientListCache.AccountRow)UserSessionManager.ClientList.Account.Select()[0];

      string compID = this.vertSearchTool.SelectedCompanyID != null
                        ? this.vertSearchTool.SelectedCompanyID
                        : UserSessionManager.CurrentInstance.DocService.CurrentUser.DefaultOrganization.OrganizationCode;

      // Single quotes are doubled to escape them inside the DataTable.Select filter, so O'Neil
      // becomes 'O''Neil'. The first matching row is taken, and an empty result makes the [0]
      // indexer throw.
      clientListCache.CompanyRow compRow = (clientListCache.CompanyRow)UserSessionManager.ClientList.Company.Select("CompanyID ='" + (compID ?? string.Empty).Replace("'", "''") + "'")[0];

      // Account, company code and office come from the matched company row. Every other numeric
      // field is set to -1.
      ClientSearchEntity1 myClientSearch = new ClientSearchEntity1 { ClientEntityKey = - 1, co_add_client_portal = -1, co_discussion = -1, co_templatecode = -1, co_diskcost = -1, co_filecount = -1, InactiveFlag = -1, AddUserKey = -1, UpdateUserKey = -1, AccountID = compRow.OfficeRow.AccountID, co_organizationcode = compRow.CompanyID, co_OfficeId = compRow.OfficeID };

      DocumentSearchEntity myDocumentSearch = new DocumentSearchEntity { AccountID = compRow.OfficeRow.AccountID, do_organizationcode = compRow.CompanyID, do_OfficeId = compRow.OfficeID, do_classCode = -1, do_subclassCode = -1, do_permtype = - 1, do_checkedoutfrom = -1, do_discuss_attach = - 1, do_filesizeFrom = -1, do_filesizeTo = -1, do_pub_to_extranet = - 1, do_cuser = -1, do_muser = -1, do_version = -1, do_checkoutuser = -1, do_discussion = -1,};

      // The text is trimmed and single quotes become double quotes, so "  tax 'return' " becomes
      // tax "return". All words must match.
      WordSearchEntity wordSearch = new WordSearchEntity { SearchText = wordSearchString.Trim().Replace('\'', '"'), SearchType = WordSearchTypes.AllWords };

      myDocumentSearch.WordSearchData = wordSearch;

      vertSearchTool.ClientSearchEnt = null;
      vertSearchTool.ClientSearchEnt = myClientSearch;

      vertSearchTool.DocSearchEnt = null;
      vertSearchTool.DocSearchEnt = myDocumentSearch;

      vertSearchTool.WordSearchEnt = null;
      vertSearchTool.WordSearchEnt = wordSearch;

      // The word criteria are attached to the document entity read back from the tool.
      // PerformSearch nulls this field again, so only the word search sends them.
      vertSearchTool.DocSearchEnt.WordSearchData = null;
      vertSearchTool.DocSearchEnt.WordSearchData = wordSearch;
    }


    /// <summary>
    /// Maps one search-service row onto a DocumentEntity for the grid. The GUID strings are parsed
    /// with the Guid constructor, which throws on malformed text.
    /// </summary>
    private DocumentEntity ConvertDocSearchToEntity(DocumentSearch searchResult)
    {
      DocumentEntity returnDocEntity = new DocumentEntity();

      returnDocEntity.CheckedOutUser = searchResult.CheckOutUserName;
      returnDocEntity.ClientGuid = new Guid(searchResult.do_clientGUID);
      returnDocEntity.CreatedUser = searchResult.CreatedUserName;
      returnDocEntity.DisplayName = searchResult.do_title;
      returnDocEntity.DocumentGuid = new Guid(searchResult.do_documentGUID);
      returnDocEntity.FileName = searchResult.do_filename;

      // Marked as published only when the flag is exactly 1; any other value means not published.
      returnDocEntity.IsPublished = searchResult.do_pub_to_extranet == 1;

      returnDocEntity.LastModified = searchResult.do_modified;
      returnDocEntity.ModifiedUser = searchResult.ModifiedUserName;
      returnDocEntity.OfficeId = searchResult.do_OfficeId;
      // The Search bit is OR-ed in, so any mode bits already set on the entity are kept.
      returnDocEntity.DocumentMode |= DocumentMode.Search;

      MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.GetClient(returnDocEntity.OfficeId, returnDocEntity.ClientGuid);

      // Maps the one-letter status code to an enum value. An unrecognised code leaves Status at
      // its default.
      switch (searchResult.do_status)
      {
        case "I":
          returnDocEntity.Status = DocumentStatus.CheckedIn;
          break;
        case "O":
          returnDocEntity.Status = DocumentStatus.CheckedOut;
          break;
        case "D":
          returnDocEntity.Status = DocumentStatus.Deleted;
          break;
        case "H":
          returnDocEntity.Status = DocumentStatus.HyperLink;
          break;
        case "L":
          returnDocEntity.Status = DocumentStatus.Locked;
          break;
        case "T":
          returnDocEntity.Status = DocumentStatus.PortalCheckedIn;
          break;
        case "Z":
          returnDocEntity.Status = DocumentStatus.PortalCheckedOut;
          break;
        case "S":
          returnDocEntity.Status = DocumentStatus.RoutingSlip;
          break;
        default:
          break;
      }

      returnDocEntity.Size = searchResult.do_filesize;
      // The service's version number is narrowed to short for the entity.
      returnDocEntity.Version = (short)searchResult.do_version;

      return returnDocEntity;
    }


    /// <summary>
    /// Runs a structured search. The tool's inputs are pulled into its entities first, then the
    /// grid cache is cleared and the grid switched to the search layout before any results arrive.
    /// </summary>
    public void PerformSearch()
    {
      UpdateStatus(MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.ConnectionStatus);
      this.docStatusStripLabel.Text = "Search Results (loading...)";
      Cursor = Cursors.WaitCursor;
      this.vertSearchTool.UpdateSearchEntities();
      this.documentGrid.ClearCache();
      this.documentGrid.LoadSearchLayout();

      // don't allow both searchtypes simult.
      vertSearchTool.DocSearchEnt.WordSearchData = null;

      GeneralFunctions gf = new GeneralFunctions();

      PfxDocumentServices pfxDoc = MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService;

      // A new service client is built from the default office's document URL and the user's token
      // for each search.
      MultiOfficeService offSvc = new MultiOfficeService
        (pfxDoc.CurrentUser.DefaultOffice.DocumentUrl, pfxDoc.CurrentUser.Token);

      try
      {
        DocumentSearch[] result = offSvc.SearchDocument(vertSearchTool.DocSearchEnt, vertSearchTool.ClientSearchEnt, SearchCriteria1.And, 0, pfxDoc.CurrentUser.UserId);

        if (result.Length > 0)
        {
          // turn DocSearchResult into a DocumentEntity for now..
          DocumentEntity[] convertedNodes = new DocumentEntity[result.Length];
          // Results are converted one by one into an array of the same length, keeping the
          // service's order in the grid.
          int index = 0;
          foreach (DocumentSearch searchItem in result)
          {
              convertedNodes[index] = ConvertDocSearchToEntity(searchItem);
              index++;

          }
          documentGrid.LoadDocumentData(convertedNodes);
          docStatusStripLabel.Text = "Search Results";
        }
        else
          docStatusStripLabel.Text = "Search Results (No results found)";
      }
      catch (Exception ex)
      {
          // On failure the error is logged and the label loses its loading suffix. The grid keeps
          // the search layout with whatever it held after ClearCache.
          LogFunctions.WriteLog(ex, true);
          docStatusStripLabel.Text = "Search Results";
      }
      finally
      {
          // Restores the cursor on every path, including after an exception.
          Cursor = Cursors.Default;
      }
    }


    /// <summary>
    /// Unlike PerformSearch, this does not refresh the tool's entities or clear their word data, so
    /// the entities prepared earlier are sent as they are. The tool's buttons stay disabled until
    /// the finally block.
    /// </summary>
    public void PerformWordSearch()
    {
      UpdateStatus(MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.ConnectionStatus);
      this.docStatusStripLabel.Text = "Search Results (loading...)";
      Cursor = Cursors.WaitCursor;
      vertSearchTool.DisableFormButtons();
      this.documentGrid.ClearCache();
      this.documentGrid.LoadSearchLayout();

      GeneralFunctions gf = new GeneralFunctions();

      PfxDocumentServices pfxDoc = MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService;

      try
      {
        DocumentSearch[] result = (new MultiOfficeService
        (pfxDoc.CurrentUser.DefaultOffice.DocumentUrl, pfxDoc.CurrentUser.Token)).SearchDocument(vertSearchTool.DocSearchEnt, vertSearchTool.ClientSearchEnt, SearchCriteria1.And, 0, pfxDoc.CurrentUser.UserId);

        // A null result and an empty array both produce the no-results label.
        if (result != null)
        {
          if (result.Length > 0)
          {
            // turn DocSearchResult into a DocumentEntity for now..
            DocumentEntity[] convertedNodes = new DocumentEntity[result.Length];
            int index = 0;
            foreach (DocumentSearch searchItem in result)
            {
              convertedNodes[index] = ConvertDocSearchToEntity(searchItem);
              index++;

            }
            documentGrid.LoadDocumentData(convertedNodes);
            this.docStatusStripLabel.Text = "Search Results";

          }
          else
          {
            this.docStatusStripLabel.Text = "Search Results (No results found)";
          }

        }
        else
        {
          this.docStatusStripLabel.Text = "Search Results (No results found)";
        }

      }
      catch (Exception ex)
      {
        LogFunctions.WriteLog(ex, true);
        docStatusStripLabel.Text = "Search Results";
      }
      finally
      {
        Cursor = Cursors.Default;
        vertSearchTool.EnableFormButtons();
      }

    }

    /// <summary>
    /// Rebuilds the tree: one root node, one child per logical drive with its top-level folders,
    /// then the special folders. Image indices follow the key order in vistaDefaultIcons, so 2 is
    /// the computer icon and 10 the hard drive.
    /// </summary>
    private void PopulateDriveList()
    {
      UpdateStatus(MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.ConnectionStatus);

      TreeNode networkTreeNode = new TreeNode("My Computer", 2, 2);
      localHostTreeView.Nodes.Clear();
      localHostTreeView.Nodes.Add(networkTreeNode);

      string[] drives = Environment.GetLogicalDrives();
      foreach (string drive in drives)
      {
        DriveInfo drivenode = new DriveInfo(drive);
        // Starts with the hard-drive icon. Drive types not matched below, such as RAM disks, keep
        // it.
        TreeNode driveTreeNode = new TreeNode("Drive " + drivenode.Name, 10, 10);
        if (drivenode.DriveType == DriveType.CDRom)
        {
          driveTreeNode.ImageIndex = 0;
          driveTreeNode.SelectedImageIndex = 0;
        }
        if (drivenode.DriveType == DriveType.Fixed)
        {
          driveTreeNode.ImageIndex = 10;
          driveTreeNode.SelectedImageIndex = 10;
        }
        if (drivenode.DriveType == DriveType.Removable)
        {
          driveTreeNode.ImageIndex = 5;
          driveTreeNode.SelectedImageIndex = 5;
        }
        // Mapped network drives get a separate icon when unreachable, decided by IsReady.
        if (drivenode.DriveType == DriveType.Network && drivenode.IsReady)
        {
          driveTreeNode.ImageIndex = 11;
          driveTreeNode.SelectedImageIndex = 11;
        }
        if (drivenode.DriveType == DriveType.Network && !drivenode.IsReady)
        {
          driveTreeNode.ImageIndex = 3;
          driveTreeNode.SelectedImageIndex = 3;
        }
        if (drivenode.DriveType == DriveType.Unknown)
        {
          driveTreeNode.ImageIndex = 12;
          driveTreeNode.SelectedImageIndex = 12;
        }
        // Every drive and folder node carries its DirectoryInfo in Tag, and the select and expand
        // handlers cast Tag to it.
        driveTreeNode.Tag = drivenode.RootDirectory;

        networkTreeNode.Nodes.Add(driveTreeNode);
        // Only ready drives are read; an empty optical drive gets a node with no children and no
        // expand arrow.
        if (drivenode.IsReady)
        {
          RecursivelyPopulateDirectories(drivenode.RootDirectory, ref driveTreeNode);
        }
        driveTreeNode.Collapse();
      }
      PopulateSpecialFolders(ref networkTreeNode);
      // Expanding the root fires BeforeExpand. That handler skips nodes with this text, so the
      // drives just added are not cleared.
      networkTreeNode.Expand();
    }

    /// <summary>
    /// The label always shows the service's current status, whatever is passed in. The argument
    /// alone picks the indicator icon and whether the search tool is enabled.
    /// </summary>
    public void UpdateStatus(ConnectionStates connectionState)
    {
      this.docStatusStripLabel.Text = UserSessionManager.CurrentInstance.DocService.ConnectionStatus.ToString();
      if (connectionState == ConnectionStates.Online)
      {
        this.ConnectionStatusIndicator.Image = DocumentExplorer.Properties.Resources.OnlineIndicator;
        this.vertSearchTool.Enabled = true;
      }
      else
      {
        this.ConnectionStatusIndicator.Image = DocumentExplorer.Properties.Resources.OfflineIndicator;
        this.vertSearchTool.Enabled = false;
      }
    }

    /// <summary>
    /// Adds only one level of children below the given node. Deeper levels load when a node is
    /// expanded, because BeforeExpand calls this method again for that node.
    /// </summary>
    internal void RecursivelyPopulateDirectories(DirectoryInfo parentDirectory, ref TreeNode rootTreeNode)
    {
      DirectoryInfo[] subDirectories = parentDirectory.GetDirectories();

      for (int i = 0; i < subDirectories.Length; i++)
      {
        // Will not try to find files or folders marked as hidden or system files.
        if ((subDirectories[i].Attributes & FileAttributes.Hidden) != FileAttributes.Hidden && (subDirectories[i].Attributes & FileAttributes.System) != FileAttributes.System)
        {
          try
          {
            TreeNode childTreeNode = new TreeNode();
            childTreeNode.Name = subDirectories[i].Name;
            childTreeNode.Text = subDirectories[i].Name;
            // Indices 6 and 7 are the closed and open folder icons in vistaDefaultIcons.
            childTreeNode.ImageIndex = 6;
            childTreeNode.SelectedImageIndex = 7;
            childTreeNode.Tag = subDirectories[i];

            #region "No Need to Figure Out Dirs with subDirectories Based on this.Slower"
            // A folder with subfolders gets an empty placeholder child so the tree shows an expand
            // arrow; BeforeExpand clears it on first expand. This costs one extra directory
            // listing per child.
            if (subDirectories[i].GetDirectories().Length > 0)
            {
              TreeNode dummyTreeNode = new TreeNode();
              childTreeNode.Nodes.Add(dummyTreeNode);
            }
            #endregion

            // Name is set to the folder name so Nodes.Find in the list view's activate handler can
            // locate the node.
            rootTreeNode.Nodes.Add(childTreeNode);

          }
          catch
          {
            // An exception on one subdirectory, for example access denied while listing its
            // children, skips that subdirectory. The remaining siblings are still added. An exception from
            // the parent's own GetDirectories call reaches the caller.
            continue;
          }
        }
      }

    }

    /// <summary>
    /// Adds the desktop, with a fixed label, and the user's documents folder, labelled with its own
    /// name. Both use icon 8.
    /// </summary>
    internal void PopulateSpecialFolders(ref TreeNode rootTreeNode)
    {
      DirectoryInfo note = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
      rootTreeNode.Nodes.Add(CreateDirectoryTreeNode(note, "Desktop", 8, 8));

      DirectoryInfo myDocuments = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
      rootTreeNode.Nodes.Add(CreateDirectoryTreeNode(myDocuments, myDocuments.Name, 8, 8));
    }

    internal TreeNode CreateDirectoryTreeNode(DirectoryInfo directory, string nodeDisplayName, int defaultIconIndex, int selectedIconIndex)
    {
      TreeNode newNode = new TreeNode();
      newNode.Name = directory.Name;
      newNode.Text = nodeDisplayName;
      newNode.ImageIndex = defaultIconIndex;
      newNode.SelectedImageIndex = selectedIconIndex;
      newNode.Tag = directory;

      // The placeholder is always added, so the node shows an expand arrow even for an empty
      // folder. BeforeExpand replaces it with the real children.
      TreeNode dummyNode = new TreeNode();
      newNode.Nodes.Add(dummyNode);
      return newNode;
    }

    /// <summary>
    /// Fills the list view with the folder's visible subfolders, then its visible files. A null
    /// directory, as for the root or a placeholder node whose Tag is empty, and a hidden or system
    /// directory both leave the current listing untouched.
    /// </summary>
    internal void LoadFilesForDirectory(DirectoryInfo selectedDirectory)
    {
      bool directoryiconDisplay = false;

      if (selectedDirectory != null)
      {
        if ((selectedDirectory.Attributes & FileAttributes.System) != FileAttributes.System && (selectedDirectory.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
        {
          localDriveListView.BeginUpdate();
          localDriveListView.Items.Clear();
          // The extension cache and both image lists are reset together, so icon indices start
          // from 0 again for this directory.
          virtualFileExtensionList.Clear();
          smallIconList.Images.Clear();
          largeIconList.Images.Clear();
          DirectoryInfo[] subDirectories = selectedDirectory.GetDirectories();

          // The folder icon goes into slot 0 when the directory has any subfolders, even if all of
          // them are hidden. The flag then tells GetIconIndexByExtension that file icons start at
          // slot 1.
          if (subDirectories.Length > 0)
          {
            smallIconList.Images.Add(this.vistaDefaultIcons.Images["Folder_Open.png"]);
            largeIconList.Images.Add(this.vistaDefaultIcons.Images["Folder_Open.png"]);

            directoryiconDisplay = true;
          }

          for (int i = 0; i < subDirectories.Length; i++)
          {
            if ((subDirectories[i].Attributes & FileAttributes.Hidden) != FileAttributes.Hidden && (subDirectories[i].Attributes & FileAttributes.System) != FileAttributes.System)
            {
              ListViewItem newListViewItem = new ListViewItem();
              newListViewItem.Text = subDirectories[i].Name;
              newListViewItem.ImageIndex = 0;
              newListViewItem.Tag = subDirectories[i];
              localDriveListView.Items.Add(newListViewItem);
            }
          }

          FileInfo[] fileList = selectedDirectory.GetFiles();

          for (int j = 0; j < fileList.Length; j++)
          {
            if ((fileList[j].Attributes & FileAttributes.Hidden) != FileAttributes.Hidden && (fileList[j].Attributes & FileAttributes.System) != FileAttributes.System)
            {
              ListViewItem newListViewItem = new ListViewItem();
              newListViewItem.Text = Path.GetFileName(fileList[j].FullName);
              // Only the small image list gets file icons; the large list holds only the folder
              // icon.
              newListViewItem.ImageIndex = GetIconIndexByExtension(Path.GetFileName(fileList[j].FullName), directoryiconDisplay);
              newListViewItem.Tag = fileList[j];
              localDriveListView.Items.Add(newListViewItem);
            }
          }
          localDriveListView.EndUpdate();
        }
      }
    }


    /// <summary>
    /// Returns the small image list index for the file's extension, adding the shell's icon the
    /// first time an extension appears in this directory. With the folder icon present the index is
    /// the list position plus one, otherwise the position itself. For example, with [".txt",
    /// ".pdf"] cached, ".pdf" gives 2 with a folder icon and 1 without.
    /// </summary>
    private int GetIconIndexByExtension(string fileName, bool directoryicondisplay)
    {
      bool fExtDoesntExist = true;
      int indexer = 0;

      foreach (string extensionItems in virtualFileExtensionList)
      {
        if (directoryicondisplay)
        {
          indexer = indexer + 1;
          // The comparison is ordinal and case-sensitive, so ".PDF" and ".pdf" get separate
          // entries. Files without an extension all share the empty-string entry.
          if (extensionItems == Path.GetExtension(fileName))
          {
            fExtDoesntExist = false;
            return indexer;
          }
        }
        else
        {
          if (extensionItems == Path.GetExtension(fileName))
          {
            fExtDoesntExist = false;
            return indexer;
          }
          indexer = indexer + 1;
        }
      }


      if (fExtDoesntExist)
      {
        string extName = Path.GetExtension(fileName);
        virtualFileExtensionList.Add(extName);

        // The icon comes from the first file seen with this extension; later files reuse it.
        Icon fileIcon = ShellIcon.GetSmallIcon(fileName);
        smallIconList.Images.Add(fileIcon);

        // Count - 1 is the newly added image, which lines up with the extension's new position
        // (plus one when the folder icon is at slot 0).
        return smallIconList.Images.Count - 1;

      }
      else
      {
        return indexer;
      }
    }

    private string GenerateTempFileName()
    {
      Random rand = new Random();
      // Next(1000) yields 0 to 999, so names run from pfxtemp0 to pfxtemp999.
      string tempFileExts = "pfxtemp" + rand.Next(1000);
      return tempFileExts;
    }


    /// <summary>
    /// Fills the file list before the selection changes, then expands the node. For any node but
    /// the root, that expand reloads its children from disk.
    /// </summary>
    private void localHostTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
    {
      UpdateStatus(MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.ConnectionStatus);
      TreeNode clickedTN = e.Node;
      DirectoryInfo selectedDirInfo = (DirectoryInfo)clickedTN.Tag;
      LoadFilesForDirectory(selectedDirInfo);
      clickedTN.Expand();
    }

    private void localHostTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
    {
      TreeNode clickedTN = e.Node;

      // The root is matched by its text. Its drives and special folders are built once by
      // PopulateDriveList and must not be cleared.
      if (clickedTN.Text != "My Computer")
      {
        // Removes the placeholder or the children loaded earlier, so each expand shows the
        // folder's current subfolders.
        clickedTN.Nodes.Clear();

        DirectoryInfo selectedDirInfo = (DirectoryInfo)clickedTN.Tag;
        RecursivelyPopulateDirectories(selectedDirInfo, ref clickedTN);

      }
    }

    private void localDriveListView_ItemActivate(object sender, EventArgs e)
    {
      // Tag holds a DirectoryInfo or FileInfo set in LoadFilesForDirectory; the Directory
      // attribute tells which.
      ListViewItem eachItem = ((ListView)sender).FocusedItem;
      FileSystemInfo matchInfo = (FileSystemInfo)eachItem.Tag;


      if ((matchInfo.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
      {
        LoadFilesForDirectory((DirectoryInfo)matchInfo);
        // Searches every loaded tree level by folder name. The tree is synced only when exactly
        // one node matches, since folders with the same name can sit under different parents.
        // Folders not yet loaded in the tree give no match.
        var test = localHostTreeView.Nodes.Find(((DirectoryInfo)matchInfo).Name, true);
        if (test.Length > 0 && test.Length < 2)
        {
          // Setting the selection raises BeforeSelect, which lists this directory again.
          localHostTreeView.SelectedNode = test[0];
          localHostTreeView.Select();
        }
      }
      else
      {
        //Start the associated program.
        string filePath = ((FileInfo)matchInfo).FullName;
        // Opening the file is handed to the document service, which receives the full path.
        UserSessionManager.CurrentInstance.DocService.OpenDocument(filePath);
      }

    }


    // At the start of the drag operation, build a list of the selected
    // files and directories and fill the drop target
    private void localDriveListView_ItemDrag(object sender, ItemDragEventArgs e)
    {
      // The selected items' full paths go onto the clipboard-style data object as a file drop
      // list, so targets such as Windows Explorer can accept them. Only copy is offered.
      ListView draglist = sender as ListView;
      StringCollection links = new StringCollection();

      // Fill in the list of files we want to drag
      foreach (ListViewItem item in draglist.SelectedItems)
      {
        FileSystemInfo info = (FileSystemInfo)item.Tag;
        if ((info.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
        {
          links.Add(((DirectoryInfo)item.Tag).FullName);
        }
        else
        {
          links.Add(((FileInfo)item.Tag).FullName);
        }
      }

      DataObject data = new DataObject();

      // Assist file-based targets, such as Windows Explorer
      data.SetFileDropList(links);

      // Start the drag and drop operation
      DoDragDrop(data, DragDropEffects.Copy);
    }

    private void searchToolDocExplorerSplitPanel_Panel2_DoubleClick(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Toggles the search pane. With a form 800 wide, hiding puts the splitter at 776 and leaves
    /// the button strip; showing puts it at 550 and gives the pane about 250 pixels. Clicks on the
    /// split container are routed here as well.
    /// </summary>
    private void searchActivateButton_Click(object sender, EventArgs e)
    {
      UpdateStatus(MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.ConnectionStatus);
      if (vertSearchTool.Visible)
      {
        vertSearchTool.Hide();
        this.searchToolDocExplorerSplitPanel.SplitterDistance = Size.Width - 24;
      }
      else
      {
        this.searchToolDocExplorerSplitPanel.SplitterDistance = Size.Width - 250;
        vertSearchTool.Show();
      }
    }

    private void searchToolDocExplorerSplitPanel_Panel2_Click(object sender, EventArgs e)
    {

    }

    private void documentGrid_Load(object sender, EventArgs e)
    {
    }

    private void backgroundServiceToolStripMenuItem_Click(object sender, EventArgs e)
    {
      SetBackgroundServicePreferences();
    }

    private void configToolStripMenuItem_Click(object sender, EventArgs e)
    {
      SetBackgroundServicePreferences();
    }

    private void SetBackgroundServicePreferences()
    {
      UpdateStatus(MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.ConnectionStatus);
      // The preferences dialog is shown modally; the explorer waits until it closes.
      DocUserPreferences dServiceForm = new DocUserPreferences();
      if (dServiceForm.ShowDialog() == DialogResult.OK)
      {
        dServiceForm.Dispose();
      }
    }


    private void clientListPanel_AddRecentClients(object sender, RecentFolderEventArgs e)
    {
      DocumentFunctions.AddRecentFolder(e.ClientInfo);
      UpdateStatus(MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.ConnectionStatus);
    }

    private void documentGrid_UpdateDirectoryViewEvent(object sender, UpdateDirectoryViewArgs e)
    {
      UpdateStatus(MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.ConnectionStatus);
    }

    private void documentGrid_AddRecentFolderEvent(object sender, RecentFolderEventArgs e)
    {
      UpdateStatus(MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.ConnectionStatus);
      ClientRoutingInfo tempRouter = e.ClientInfo;
      DocumentFunctions.AddRecentFolder(tempRouter);
    }


    private void helpToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // The help PDF is expected beside the application, joined with the platform's directory
      // separator, and opened through the document service.
      string docExHelpLocation = PfxDocumentServices.ApplicationPath + System.IO.Path.DirectorySeparatorChar + "Document Explorer Help.pdf";
      UserSessionManager.CurrentInstance.DocService.OpenDocument(docExHelpLocation);
    }

    private void vertSearchTool_DoWordSearch(object sender, AdvancedSearchArgs e)
    {
      UpdateStatus(MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.ConnectionStatus);
      PerformWordSearch();
    }

    private void vertSearchTool_Load(object sender, EventArgs e)
    {

    }

    private void documentGrid_Load_1(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Every key press that reaches the search tool runs a full structured search.
    /// </summary>
    private void vertSearchTool_KeyPress(object sender, KeyPressEventArgs e)
    {
      UpdateStatus(MELRILIX.Document.ClientLogic.Classes.UserSessionManager.CurrentInstance.DocService.ConnectionStatus);
      PerformSearch();
    }

    /// <summary>
    /// Runs the full data-file sync on the UI thread, so the window does not respond until it
    /// finishes, and only when the service reports Online. The folder-sync button is disabled for
    /// the duration and re-enabled on both success and failure.
    /// </summary>
    private void dataFilesToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (UserSessionManager.CurrentInstance.DocService.ConnectionStatus == ConnectionStates.Online)
      {
        try
        {
          this.docStatusStripLabel.Text = "Updating all cached data files. This will take some time.";
          this.clientListPanel.DisableSyncFoldersButton();
          DocumentClientFunctions.SyncronizeDocuments();
          this.clientListPanel.Update();
          this.vertSearchTool.Update();
          this.clientListPanel.EnableSyncFoldersButton();
          this.docStatusStripLabel.Text = "Online";
        }
        catch (Exception ex)
        {
          // On failure the indicator is set to online and search enabled. The label still takes
          // its text from the service's reported status.
          UpdateStatus(ConnectionStates.Online);
          this.clientListPanel.EnableSyncFoldersButton();

          LogFunctions.WriteLog(ex, false);
        }
      }

    }

    /// <summary>
    /// Requires a logged-in user and a reachable service, which also means _syncService exists. The
    /// client-list refresh runs through the delegate's BeginInvoke on a pool thread, and the sync
    /// button stays disabled until the callback re-enables it.
    /// </summary>
    private void clientListToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (UserSessionManager.CurrentInstance.IsUserLoggedIn && UserSessionManager.CurrentInstance.DocService.IsAvailable())
      {
        this.clientListPanel.DisableSyncFoldersButton();
        AsyncCallback cb = new AsyncCallback(UpdateClientListPanelAsync);
        MethodInvoker a = new MethodInvoker(_syncService.RefreshClientList);
        a.BeginInvoke(cb, "Update");
      }
      else
      {
        MessageBox.Show("You cannot create your client list while you are offline. Please connect and try again.");
      }
    }

    /// <summary>
    /// Called on the pool thread when the refresh ends. InvokeRequired is then true, so the method
    /// re-runs itself on the UI thread through Invoke with the same result, and the second pass
    /// refreshes the panel, rebinds the search tool and re-enables the button.
    /// </summary>
    private void UpdateClientListPanelAsync(IAsyncResult ar)
    {
      try
      {
        if (clientListPanel.InvokeRequired)
        {
          ClientListUpdateDelegate update = new ClientListUpdateDelegate(UpdateClientListPanelAsync);
          Invoke(update, new object[] { ar });
        }
        else
        {
          clientListPanel.Refresh();
          vertSearchTool.UpdateDataBindings();
          clientListPanel.EnableSyncFoldersButton();
        }
      }
      catch (Exception ex)
      {
        LogFunctions.WriteLog(ex, true);
      }
    }

    private void clientAgent_ClientListUpdateComplete(object sender, ProgressChangedEventArgs e)
    {
    }

    private void clientListPanel_UpdateClientList()
    {
      this.vertSearchTool.Refresh();
    }

      /// <summary>
      /// Loading overlay: built on first show, non-null only while displayed, and set back to null
      /// when hidden so the next show builds a new one.
      /// </summary>
      private FlowLayoutPanel _syncPanel;
    public void ShowSyncProgressBar()
    {
      // Disabling the table blocks input to the menu, panes and status strip while the overlay is
      // up.
      this.explorerBodyLayoutTable.Enabled = false;
      if (_syncPanel == null)
      {
        _syncPanel = new FlowLayoutPanel();
        _syncPanel.SuspendLayout();

        Label syncLabel = new Label
        {
          Location = new Point(6, 3),
          Name = "label1",
          Size = new System.Drawing.Size(207, 13),
          Text = "Synchronizing Clients"
        };

        

        ProgressBar syncProgress = new ProgressBar
        {
          Location = new Point(6, 19),
          MarqueeAnimationSpeed = 40,
          Name = "progressBar1",
          Size = new Size(276, 20),
          Style = ProgressBarStyle.Marquee,
        };
        


        _syncPanel.Controls.Add(syncLabel);
        _syncPanel.Controls.Add(syncProgress);
        _syncPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
        _syncPanel.Name = "flowLayoutPanel1";
        _syncPanel.Padding = new System.Windows.Forms.Padding(3);

        _syncPanel.BackColor  = Color.Transparent;
        _syncPanel.Size = new Size(293, 46);
        _syncPanel.TabStop = false;
        // Centered on the form's outer size: for 800 by 464 the panel sits at (253, 209).
        _syncPanel.Location = new Point((this.Width - _syncPanel.Width) / 2, (this.Height - _syncPanel.Height) / 2);

        // Added to the form itself rather than the layout table, and BringToFront stacks it above
        // the docked table. Repeated calls only bring the existing panel forward.
        Controls.Add(_syncPanel);
      }

      _syncPanel.BringToFront();
    }

    public void HideSyncProgressBar()
    {
      this.explorerBodyLayoutTable.Enabled = true;
      if (_syncPanel != null)
      {
          // Removed, disposed and cleared, so a later ShowSyncProgressBar builds a fresh panel.
          Controls.Remove(_syncPanel);
          _syncPanel.Dispose();
          _syncPanel = null;
      }
    }

    /// <summary>
    /// Keeps the overlay centered as the form resizes, using the same formula as
    /// ShowSyncProgressBar. Without an overlay it does nothing.
    /// </summary>
    private void docExplorerBrowser_Resize(object sender, EventArgs e)
    {
      if (_syncPanel != null)
        _syncPanel.Location = new Point((this.Width - _syncPanel.Width) / 2, (this.Height - _syncPanel.Height) / 2);
    }
    #endregion
  }
}
