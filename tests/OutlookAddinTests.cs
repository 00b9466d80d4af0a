/*
 * Drives the add-in end to end from each test, with the add-in connected to a live document server
 * session. Each test sets user settings, picks a client in the add-in's tree or opens a dialog,
 * acts on Outlook mail, then checks the add-in's grid, the mail item and the documents the server
 * returns. Modal dialogs block the calling test, so a WinForms timer that keeps ticking inside
 * their message loops answers them from a table of single-use answers keyed by window title. Any
 * modal form without an answer is cancelled and recorded, and Dispose fails the test once the
 * add-in has been shut down.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using MELRILIX.Document.ClientLogic.Classes;
using MELRILIX.Document.EmailManagement;
using MELRILIX.Document.Services.Entity;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace MELRILIX.Document.Tests
{
    /// <summary>
    /// The Outlook add-in (002) as Outlook runs it, signed in to the document server as demo: the
    /// stand-in Outlook creates AddinModule, connects and starts it, and each test does in Outlook
    /// what the user does there. The add-in's modal dialogs are answered through their own objects;
    /// one nobody expected is cancelled and fails the test.
    /// </summary>
    public class OutlookAddinTests : IClassFixture<ServerSessionFixture>, IDisposable
    {
        /// <summary>
        /// Six hex digits taken from a new GUID, shared by every test in the class, so that
        /// subjects and file names from one run can be told apart from earlier runs on the same
        /// server.
        /// </summary>
        private static readonly string run = Guid.NewGuid().ToString("N").Substring(0, 6);
        private readonly Outlook.Application outlook = new Outlook.Application();
        /// <summary>
        /// Created per test instance, so each test connects and shuts down its own add-in module.
        /// </summary>
        private readonly AddinModule module = new AddinModule();
        /// <summary>
        /// The module's host form, which holds the document grid, search box and header label.
        /// </summary>
        private readonly WebViewFormHost host;
        /// <summary>
        /// Answers for expected dialogs, keyed by window title; each is removed when used, so a
        /// second dialog with the same title counts as unexpected.
        /// </summary>
        private readonly Dictionary<string, Action<Form>> answers = new Dictionary<string, Action<Form>>();
        /// <summary>
        /// Forms already handled, so a dialog still open on a later tick is not answered twice.
        /// </summary>
        private readonly HashSet<Form> answered = new HashSet<Form>();
        /// <summary>
        /// Titles of dialogs that had no answer; Dispose asserts this list is empty.
        /// </summary>
        private readonly List<string> unexpected = new List<string>();
        /// <summary>
        /// A WinForms timer ticks on the UI thread, including inside the message loop of a modal
        /// dialog, which is what lets it reach dialogs the test itself is blocked on.
        /// </summary>
        private readonly System.Windows.Forms.Timer dialogs = new System.Windows.Forms.Timer();

        public OutlookAddinTests(ServerSessionFixture session)
        {
            dialogs.Interval = 100;
            dialogs.Tick += delegate
            {
                // ToArray takes a copy so that closing or opening forms during the loop does not
                // change the collection being enumerated.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !answered.Contains(f)).ToArray())
                {
                    // Marked before answering, so a form whose answer is still pending is skipped
                    // on the next tick.
                    answered.Add(form);
                    Action<Form> answer;
                    // answered after this tick, so the timer goes on ticking in the dialogs the answer opens
                    if (answers.TryGetValue(form.Text, out answer) && answers.Remove(form.Text))
                        form.BeginInvoke(answer, form);
                    else
                    {
                        // Setting DialogResult on a modal form closes it with that result, so the
                        // add-in continues as though the user had cancelled.
                        unexpected.Add(form.Text);
                        form.DialogResult = DialogResult.Cancel;
                    }
                }
            };
            // Started before the module connects, so dialogs shown during startup are also
            // answered or recorded.
            dialogs.Start();
            module.OnConnection(outlook);
            module.OnStartupComplete();
            // Read only after both startup calls have returned.
            host = module.CurrentWVFH;
        }

        public void Dispose()
        {
            // Shutdown runs in the reverse order of startup, and the dialog assertion comes last
            // so the add-in is shut down even when it fails.
            module.OnBeginShutdown();
            module.OnDisconnection();
            dialogs.Dispose();
            Assert.Empty(unexpected);
        }

        private static T Get<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants by control name; First throws if there is no match and the
            // cast throws if the control has another type.
            return (T)parent.Controls.Find(name, true).First();
        }

        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            // Flattens the tree depth first with each parent before its children: a node A with
            // child B yields A, then B.
            return nodes.Cast<TreeNode>().SelectMany(node => new[] { node }.Concat(Nodes(node.Nodes)));
        }

        /// <summary>The user clicks the client in the add-in's client list.</summary>
        private void Choose(string client)
        {
            TreeView tree = Get<TreeView>(module.CurrentCLP, "clientTreeView");
            // Setting SelectedNode is what triggers the add-in's response to the click; First
            // throws if no node has that exact text.
            tree.SelectedNode = Nodes(tree.Nodes).First(node => node.Text == client);
        }

        private GridView Grid
        {
            // Looked up again on every access, so the property follows the grid's current main
            // view.
            get { return (GridView)Get<GridControl>(host, "documentGridControl").MainView; }
        }

        private string[] Rows()
        {
            // Row handles 0 to DataRowCount - 1 follow the view's current order, so an index from
            // this array can be used as a row handle.
            return Enumerable.Range(0, Grid.DataRowCount).Select(i => (string)Grid.GetDataRow(i)["DisplayName"]).ToArray();
        }

        private static DocumentEntity[] OnServer(Guid client)
        {
            // Goes to the server through the current session rather than through the grid, so the
            // result shows what was actually stored.
            return UserSessionManager.CurrentInstance.DocService.GetDocuments(1, client).ToArray();
        }

        private Outlook.MailItem Deliver(string subject, string attachment)
        {
            Outlook.MailItem mail = (Outlook.MailItem)outlook.CreateItem(Outlook.OlItemType.olMailItem);
            mail.SenderName = "pat@acme.example";
            mail.Subject = subject;
            mail.HTMLBody = "<p>The letter is attached.</p>";
            // The attachment is written to a temporary file under the given name, attached with
            // that display name, and the file is then deleted.
            string file = Path.Combine(Path.GetTempPath(), attachment);
            File.WriteAllText(file, "Signed engagement letter");
            mail.Attachments.Add(file, 1, 1, attachment);
            File.Delete(file);
            // Moving the new item into the Inbox makes it look like received mail to the add-in.
            mail.Move(outlook.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox));
            return mail;
        }

        /// <summary>
        /// The user selects the mail and runs the add-in's "Save to Document" command; in the Add
        /// Documents dialog each attachment gets the action given, and Upload is pressed.
        /// </summary>
        private void Upload(Outlook.MailItem mail, string attachmentAction)
        {
            // Clearing first leaves this mail as the only selected item, so the command acts on it
            // alone.
            outlook.ActiveExplorer().ClearSelection();
            outlook.ActiveExplorer().AddToSelection(mail);
            // Registered before the command runs, because Execute does not return until the Add
            // Documents dialog has closed.
            answers["Add Documents"] = dialog =>
            {
                foreach (DataGridViewRow row in Get<DataGridView>(dialog, "grdAttachments").Rows)
                    row.Cells["colAddDocumentAction"].Value = attachmentAction;
                Get<Button>(dialog, "cmdOk").PerformClick();
            };
            // The command is located by its tag in the explorer's command bars and run as though
            // clicked.
            outlook.ActiveExplorer().CommandBars.FindControl(1, null, "MELRILIX.Document.EmailManagement.Upload", null).Execute();
            // The answer is removed when the timer uses it, so this fails if the Add Documents
            // dialog never appeared.
            Assert.DoesNotContain("Add Documents", answers.Keys);
        }

        [Fact]
        public void OptionsPageLoadsTheSettingsAndAppliesTheChanges()
        {
            // Two minutes lies below the page's minimum, which is checked after the page loads.
            UserSettings.Default.ClientSyncTimerMinuteCount = 2;
            Outlook.PropertyPages options = outlook.ShowOptionsDialog();
            Control page = (Control)options.Item(1);
            // The current values are read and then inverted below, so the test changes every
            // option whatever the starting settings are.
            bool deleteMail = UserSettings.Default.EmailDeletedFromInbox, autoSave = UserSettings.Default.AutoSaveEmails;
            Assert.Equal(deleteMail, Get<RadioButton>(page, "deleteSavedEmailFromOutlookOption").Checked);
            Assert.Equal(!deleteMail, Get<RadioButton>(page, "keepEmailAfterSaveOption").Checked);
            Assert.Equal(autoSave, Get<CheckBox>(page, "autoSaveEmailOption").Checked);
            // two minutes, below the page's range of 5 to 1380, shows as 5
            Assert.Equal(5, Get<NumericUpDown>(page, "SyncInterval").Value);

            Get<RadioButton>(page, deleteMail ? "keepEmailAfterSaveOption" : "deleteSavedEmailFromOutlookOption").Checked = true;
            Get<CheckBox>(page, "autoSaveEmailOption").Checked = !autoSave;
            Get<NumericUpDown>(page, "SyncInterval").Value = 30;
            Get<NumericUpDown>(page, "recentFoldersShownCount").Value = 7;
            Get<Button>(options, "apply").PerformClick();
            options.Close();

            // A fresh settings object is loaded from the same file path, showing that Apply wrote
            // the values to disk and did not only keep them in memory.
            DocumentUserSettings saved = new DocumentUserSettings { CurrentUserSettingsPath = UserSettings.Default.CurrentUserSettingsPath }.Load();
            Assert.Equal(!deleteMail, saved.EmailDeletedFromInbox);
            Assert.Equal(!autoSave, saved.AutoSaveEmails);
            Assert.Equal(30, saved.ClientSyncTimerMinuteCount);
            Assert.Equal(7, saved.RecentClientsShown);
            // The recent-clients count is also passed on to the live client list panel without a
            // restart.
            Assert.Equal(7, module.CurrentCLP.RecentFoldersShown);

            // Reopening the dialog checks that the page loads the values it saved.
            options = outlook.ShowOptionsDialog();
            page = (Control)options.Item(1);
            Assert.Equal(!deleteMail, Get<RadioButton>(page, "deleteSavedEmailFromOutlookOption").Checked);
            Assert.Equal(!autoSave, Get<CheckBox>(page, "autoSaveEmailOption").Checked);
            Assert.Equal(30, Get<NumericUpDown>(page, "SyncInterval").Value);
            options.Close();
        }

        [Fact]
        public void SelectedMailIsUploadedAndKeptWithItsAttachmentDetached()
        {
            UserSettings.Default.EmailDeletedFromInbox = false;
            UserSettings.Default.AttachmentRemovedOnSave = true;
            Choose("Acme Corporation");
            Outlook.MailItem mail = Deliver("RE: Letter " + run, "letter-" + run + ".txt");
            // The add-in asks for confirmation before detaching an attachment; Yes lets the upload
            // continue.
            answers["Data Loss Possible"] = box => box.DialogResult = DialogResult.Yes;

            Upload(mail, "DetachAndUpload");

            string[] names = OnServer(ServerSessionFixture.Acme).Select(d => d.DisplayName).ToArray();
            Assert.Contains("letter-" + run + ".txt", names);
            // The mail is stored as one .msg document whose name is the subject without its "RE: "
            // prefix, followed by a dash and a suffix; Single fails if the mail was uploaded
            // twice.
            Assert.Single(names, name => name.StartsWith("Letter " + run + "-") && name.EndsWith(".msg"));
            // With deletion off the mail stays in the Inbox, but its attachment is removed and a
            // notice block is added at the start of the HTML body.
            Assert.Equal("Inbox", mail.Parent.Name);
            Assert.Equal(0, mail.Attachments.Count);
            Assert.StartsWith("<div", mail.HTMLBody);
            Assert.Contains("This message was saved to the client: Acme Corporation", mail.HTMLBody);
            Assert.Contains("was removed from this message", mail.HTMLBody);
        }

        [Fact]
        public void SelectedMailIsUploadedAndDeletedFromOutlook()
        {
            UserSettings.Default.EmailDeletedFromInbox = true;
            Choose("Baker & Sons");
            Guid baker = new Guid("b7d2e4f1-6a3c-4d8e-9f12-2e0c8a1b3c22");
            Outlook.MailItem mail = Deliver("Invoice " + run, "invoice-" + run + ".txt");

            Upload(mail, "Upload");

            string[] names = OnServer(baker).Select(d => d.DisplayName).ToArray();
            Assert.Contains("invoice-" + run + ".txt", names);
            Assert.Single(names, name => name.StartsWith("Invoice " + run + "-"));
            // With deletion on the mail goes to Deleted Items, and it is neither stamped nor
            // stripped of its attachment.
            Assert.Equal("DeletedItems", mail.Parent.Name);
            Assert.Equal(1, mail.Attachments.Count);
            Assert.DoesNotContain("saved to the client", mail.HTMLBody);
        }

        [Fact]
        public void SentMailIsStampedQueuedAndUploadedByTheTimer()
        {
            UserSettings.Default.AutoSaveEmails = true;
            UserSettings.Default.EmailDeletedFromInbox = false;
            Choose("Carter Family Trust");
            Guid carter = new Guid("c5f3a6b2-7b4d-4e9f-8a23-3f1d9b2c4d33");
            Outlook.MailItem mail = (Outlook.MailItem)outlook.CreateItem(Outlook.OlItemType.olMailItem);
            mail.To = "trustee@carter.example";
            mail.Subject = "Trust accounts " + run;
            mail.HTMLBody = "<p>The accounts are ready.</p>";

            mail.Send();

            // Sending with auto-save on adds a CCHUID user property, and the value of that
            // property is the single entry queued for upload.
            string stamp = (string)mail.UserProperties.Find("CCHUID", true).Value;
            Assert.Equal("SentMail", mail.Parent.Name);
            Assert.Equal(new[] { stamp }, UserSettings.Default.SaveToDocumentQueue.Cast<string>());

            // The upload timer is found as the module's only private instance field of type Timer;
            // Single throws if there is none or more than one.
            System.Windows.Forms.Timer timer = (System.Windows.Forms.Timer)typeof(AddinModule).GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                .Single(f => f.FieldType == typeof(System.Windows.Forms.Timer)).GetValue(module);
            Assert.True(timer.Enabled);
            // The interval is the sync setting converted to milliseconds: 30 minutes gives 30 ×
            // 60000 = 1,800,000 ms.
            Assert.Equal(UserSettings.Default.ClientSyncTimerMinuteCount * 60000, timer.Interval);
            // Calling the protected OnTick raises Tick at once, so the test does not wait for the
            // interval.
            typeof(System.Windows.Forms.Timer).GetMethod("OnTick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(timer, new object[] { EventArgs.Empty });

            Assert.Empty(UserSettings.Default.SaveToDocumentQueue);
            // A queued sent mail is stored as its subject plus ".msg" and is checked in on the
            // server.
            DocumentEntity uploaded = OnServer(carter).Single(d => d.DisplayName == "Trust accounts " + run + ".msg");
            Assert.Equal(DocumentStatus.CheckedIn, uploaded.Status);
            Assert.StartsWith("<div", mail.HTMLBody);
            Assert.Contains("This message was saved to the client: Carter Family Trust", mail.HTMLBody);
        }

        [Fact]
        public void TwoSentMailsAreBothUploadedByOneTickWhenSentItemsListsThemOutOfQueueOrder()
        {
            UserSettings.Default.AutoSaveEmails = true;
            UserSettings.Default.EmailDeletedFromInbox = false;
            Choose("Carter Family Trust");
            Guid carter = new Guid("c5f3a6b2-7b4d-4e9f-8a23-3f1d9b2c4d33");
            Outlook.MAPIFolder sentItems = outlook.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderSentMail);
            Outlook.MailItem first = (Outlook.MailItem)outlook.CreateItem(Outlook.OlItemType.olMailItem);
            first.Subject = "Minutes " + run;
            first.Send();
            Outlook.MailItem second = (Outlook.MailItem)outlook.CreateItem(Outlook.OlItemType.olMailItem);
            second.Subject = "Agenda " + run;
            second.Send();
            // the user drags the first out of Sent Items and back, so it is now listed after the second
            first.Move(outlook.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderDrafts));
            first.Move(sentItems);
            // After the move back, Sent Items lists the second mail before the first, the reverse
            // of the order in which they were queued.
            Assert.Equal(new object[] { second, first }, sentItems.Items.Cast<object>());
            // Both sends are queued before the single tick below.
            Assert.Equal(2, UserSettings.Default.SaveToDocumentQueue.Count);

            System.Windows.Forms.Timer timer = (System.Windows.Forms.Timer)typeof(AddinModule).GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                .Single(f => f.FieldType == typeof(System.Windows.Forms.Timer)).GetValue(module);
            typeof(System.Windows.Forms.Timer).GetMethod("OnTick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(timer, new object[] { EventArgs.Empty });

            // One tick has to empty the whole queue even though the folder order differs from the
            // queue order.
            Assert.Empty(UserSettings.Default.SaveToDocumentQueue);
            string[] names = OnServer(carter).Select(d => d.DisplayName).ToArray();
            Assert.Contains("Minutes " + run + ".msg", names);
            Assert.Contains("Agenda " + run + ".msg", names);
        }

        [Fact]
        public void SentMailIsNotQueuedWithAutoSaveOff()
        {
            UserSettings.Default.AutoSaveEmails = false;
            Choose("Carter Family Trust");
            Outlook.MailItem mail = (Outlook.MailItem)outlook.CreateItem(Outlook.OlItemType.olMailItem);
            mail.Subject = "Not saved " + run;

            mail.Send();

            // Sent confirms that the send went through, so the missing stamp and the empty queue
            // result from auto-save being off.
            Assert.True(mail.Sent);
            Assert.Null(mail.UserProperties.Find("CCHUID", true));
            Assert.Empty(UserSettings.Default.SaveToDocumentQueue);
        }

        [Fact]
        public void GridShowsTheChosenClientAndRunsItsCommands()
        {
            Choose("Acme Corporation");

            // The header shows the client and its company joined by " in ".
            Assert.Equal("Acme Corporation in Demo Company", host.WebViewFormHostLabel.Text);
            // The module's static handle points to the directory view of the client that is now
            // shown.
            Assert.Equal(host.CurrentDirectoryView.Handle, AddinModule.CurrentDVPtr);
            Assert.Contains("Trial Balance.csv", Rows());
            // Choosing a client records it in the recent clients list as an entry with a Name
            // attribute.
            Assert.Contains(UserSettings.Default.RecentClientsList.Cast<string>(), entry => entry.Contains("Name=\"Acme Corporation\""));

            // The row index from Rows doubles as the row handle that focuses the row the menu
            // commands act on.
            Grid.FocusedRowHandle = Array.IndexOf(Rows(), "Trial Balance.csv");
            ContextMenuStrip menu = Get<GridControl>(host, "documentGridControl").ContextMenuStrip;
            Guid trialBalance = OnServer(ServerSessionFixture.Acme).Single(d => d.DisplayName == "Trial Balance.csv").DocumentGuid;
            answers["Lock"] = box => box.DialogResult = DialogResult.Yes;
            menu.Items["lockToolStripMenuItem"].PerformClick();
            // The lock is checked both in the grid row and in the server's metadata for the same
            // document.
            Assert.Equal("Locked", Grid.GetDataRow(Grid.FocusedRowHandle)["Status"]);
            Assert.Equal(DocumentStatus.Locked, UserSessionManager.CurrentInstance.DocService.GetMetadata(1, trialBalance, false).Status);
            answers["Unlock"] = box => box.DialogResult = DialogResult.Yes;
            menu.Items["unlockToolStripMenuItem"].PerformClick();
            Assert.Equal("Checked In", Grid.GetDataRow(Grid.FocusedRowHandle)["Status"]);

            // Sending as attachment opens a new mail window; its current item is the draft checked
            // below.
            menu.Items["sendAsAttachment"].PerformClick();

            Outlook.MailItem draft = (Outlook.MailItem)outlook.ActiveInspector().CurrentItem;
            Assert.Equal("Acme Corporation - Trial Balance.csv", draft.Subject);
            Assert.Equal("Trial Balance.csv", draft.Attachments.Item(1).FileName);
            // The attachment is saved to a temporary file so that its content can be compared with
            // the CSV header.
            string copy = Path.GetTempFileName();
            draft.Attachments.Item(1).SaveAsFile(copy);
            Assert.StartsWith("Account,Name,Debit,Credit", File.ReadAllText(copy));
            File.Delete(copy);
        }

        /// <summary>A document of 1500 bytes in Acme's root, added through the add-in's service.</summary>
        private static string AddToAcme(string name)
        {
            // The run prefix keeps the name unique on the shared server, and the prefixed name is
            // returned so that callers can find the row.
            name = run + " " + name;
            string file = Path.Combine(Path.GetTempPath(), name);
            File.WriteAllText(file, new string('x', 1500));
            MetadataEntity metadata = ServerJobTests.NewDocument(name);
            // The document path marks the client's root folder.
            metadata.DocumentPath = "\\";
            UserSessionManager.CurrentInstance.DocService.AddDocument(ref metadata, file);
            File.Delete(file);
            return name;
        }

        private System.Data.DataRow Row(string name)
        {
            return Grid.GetDataRow(Array.IndexOf(Rows(), name));
        }

        [Fact]
        public void LockedDocumentIsListedWhenTheClientIsChosenAgain()
        {
            string ledger = AddToAcme("Ledger.txt");
            Choose("Acme Corporation");
            ContextMenuStrip menu = Get<GridControl>(host, "documentGridControl").ContextMenuStrip;
            Grid.FocusedRowHandle = Array.IndexOf(Rows(), ledger);
            answers["Lock"] = box => box.DialogResult = DialogResult.Yes;
            menu.Items["lockToolStripMenuItem"].PerformClick();

            // Switching to another client and back makes the grid load the client's documents
            // again instead of reusing the rows already shown.
            Choose("Baker & Sons");
            Choose("Acme Corporation");

            Assert.Equal("Locked", Row(ledger)["Status"]);
            Grid.FocusedRowHandle = Array.IndexOf(Rows(), ledger);
            answers["Unlock"] = box => box.DialogResult = DialogResult.Yes;
            menu.Items["unlockToolStripMenuItem"].PerformClick();
            Assert.Equal("Checked In", Row(ledger)["Status"]);
        }

        [Fact]
        public void SizeShowsTheSameKilobytesOnLoadAfterCheckOutAndCancelAndInASearch()
        {
            string budget = AddToAcme("Budget.txt");
            Choose("Acme Corporation");
            // 1500 bytes, about 1.46 KB, is expected to show as 2 in the Size column.
            Assert.Equal(2, Row(budget)["Size"]);

            ContextMenuStrip menu = Get<GridControl>(host, "documentGridControl").ContextMenuStrip;
            Grid.FocusedRowHandle = Array.IndexOf(Rows(), budget);
            answers["Check Out Document"] = dialog => Get<Button>(dialog, "cmdOk").PerformClick();
            // The Check Out Document dialog is confirmed with its OK button, and the size must
            // stay unchanged after check-out.
            menu.Items["checkOutToolStripMenuItem"].PerformClick();
            Assert.Equal("Checked Out", Row(budget)["Status"]);
            Assert.Equal(2, Row(budget)["Size"]);
            answers["Cancel Check Out"] = box => box.DialogResult = DialogResult.OK;
            menu.Items["cancelCheckOutMenuItem"].PerformClick();
            Assert.Equal("Checked In", Row(budget)["Status"]);
            Assert.Equal(2, Row(budget)["Size"]);

            // A word search for the document's full unique name should return that one row, with
            // the same size as in the client view.
            Get<TextBox>(host, "DocumentSearchInput").Text = budget;
            Get<Button>(host, "DoWordSearchButton").PerformClick();
            Assert.Equal(new[] { budget }, Rows());
            Assert.Equal(2, Row(budget)["Size"]);
        }

        [Fact]
        public void WordSearchAndAdvancedSearchInTheHostForm()
        {
            // A word search replaces the client view with search results, as the header label
            // shows.
            Get<TextBox>(host, "DocumentSearchInput").Text = "Payable";
            Get<Button>(host, "DoWordSearchButton").PerformClick();

            Assert.Equal("Search Results", host.WebViewFormHostLabel.Text);
            Assert.Equal(new[] { "Trial Balance.csv" }, Rows());

            // Ticking the option shows the advanced search panel, whose name field and button are
            // then used.
            Get<DevExpress.XtraEditors.CheckEdit>(host, "showSearchToolOption").Checked = true;
            Get<TextBox>(host, "DocumentName").Text = "Engagement Letter";
            Get<Button>(host, "searchButton").PerformClick();

            Assert.Contains("Engagement Letter.txt", Rows());
            // Every result has to contain the searched name, ignoring case, not only the expected
            // document.
            Assert.All(Rows(), name => Assert.Contains("engagement letter", name.ToLower()));

            // choosing a client puts the search away again
            Choose("Acme Corporation");
            Assert.False(Get<DevExpress.XtraEditors.CheckEdit>(host, "showSearchToolOption").Checked);
            Assert.DoesNotContain("Search Results", host.WebViewFormHostLabel.Text);
        }
    }
}
