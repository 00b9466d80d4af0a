/*
 * Seven facts each run one job from ExplorerJobs by name, in an application domain of its own.
 * Each job signs in, adds its own documents through the document service with Add, and chooses
 * their client with Open. It then selects a row, clicks a context-menu item of the grid through
 * Command, and answers the dialog or message box that opens. Finally it polls the grid's Documents
 * table until the Status, Version, Size or IsPublished cell shows the outcome. Company is the tree
 * path from the root down to the company node, and Client appends one client to it.
 * DoubleClickAndDrag uses the real pointer through xdotool, at screen points taken from OnScreen.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MELRILIX.Document.ClientLogic.Classes;
using MELRILIX.Document.ClientLogic.DataSets;
using MELRILIX.Document.ClientLogic.UI.Controls;
using MELRILIX.Document.Services.Entity;
using Xunit;

// The grid's commands through the explorer's window; each job works on documents it adds itself.

namespace MELRILIX.Document.Tests
{
    public partial class ExplorerTests
    {
        /// <summary>
        /// Each fact passes the exact name of a public static method of ExplorerJobs, which the
        /// driver looks up by reflection, so the string and the method name have to change
        /// together.
        /// </summary>
        [Fact] public void GridCheckInOfANewFileAndOfACheckedOutDocument() { Run("CheckInAndAdd"); }
        [Fact] public void GridLockThenUnlock() { Run("LockUnlock"); }
        [Fact] public void GridRenameRefusesAnEmptyNameThenRenamesAndPublishesAndDeletes() { Run("RenameDeletePublish"); }
        [Fact] public void GridPropertiesReadOnlyViewAndClipboardCopy() { Run("ViewAndCopy"); }
        [Fact] public void GridDoubleClickEditsAndADraggedRowDropsAsAFile() { Run("DoubleClickAndDrag"); }
        [Fact] public void GridListsALockedDocumentWhenItsClientIsChosenAgain() { Run("LockedListedAgain"); }
        [Fact] public void GridSizeIsInKilobytesOnLoadAfterACommandAndInASearch() { Run("SizeInKilobytes"); }
    }

    public static partial class ExplorerJobs
    {
        /// <summary>
        /// Node texts from the tree's root down to the company whose children are the clients;
        /// Children(Company) lists them.
        /// </summary>
        private static readonly string[] Company = { "Demo Accounting Firm", "Main Office", "Demo Company" };

        private static string[] Client(string name)
        {
            // Gives a new array each call, e.g. Client("X") yields the three company texts
            // followed by "X", ready for Choose.
            return Company.Concat(new[] { name }).ToArray();
        }

        /// <summary>
        /// A text document of the client's root, sent to the server (or, not uploaded, kept on this
        /// computer as New) by the program's own service; choose the client afterwards.
        /// </summary>
        private static void Add(string client, string name, bool upload = true)
        {
            // The client's guid and id come from the session's cached client list; a single quote
            // is doubled for the filter syntax, and [0] throws when no client has that name.
            clientListCache.ClientRow row = (clientListCache.ClientRow)UserSessionManager.ClientList.Client.Select("ClientName = '" + client.Replace("'", "''") + "'")[0];
            string file = Path.Combine(Path.GetTempPath(), name);
            // The file's text is "<name> of <client>" plus a newline, which later jobs read back
            // from opened, copied and dropped files, e.g. name "A.txt" and client "B" give "A.txt
            // of B\n".
            File.WriteAllText(file, name + " of " + client + "\n");
            MetadataEntity metadata = new MetadataEntity();
            metadata.OfficeId = 1;
            metadata.OrganizationCode = "DEMO";
            metadata.ClientGuid = row.ClientGuid;
            metadata.ClientId = row.ClientID;
            metadata.ClientName = client;
            // The grid finds rows by DisplayName, so this bare name is what every later lookup
            // uses.
            metadata.DisplayName = metadata.FileName = metadata.SourceFileName = name;
            metadata.ClassCode = metadata.SubclassCode = 1;
            metadata.Year = "2024";
            // "\\" places the document in the client's root, so choosing the client itself lists
            // it.
            metadata.DocumentPath = "\\";
            metadata.UploadFlag = upload;
            // AddDocument takes the metadata by ref; the temporary file is deleted only after it
            // returns.
            UserSessionManager.CurrentInstance.DocService.AddDocument(ref metadata, file);
            File.Delete(file);
        }

        private static void Open(string client, params string[] documents)
        {
            // With no document names All is true at once, so Open(client) returns right after the
            // choice; callers that need the old rows gone wait for that themselves.
            Choose(Client(client));
            WaitFor(() => documents.All(Documents().Contains), "the client's documents");
        }

        private static string StatusOf(string document)
        {
            return Cell(document, "Status");
        }

        /// <summary>Runs xdotool on the test's display.</summary>
        private static void Xdo(string arguments)
        {
            // UseShellExecute is false so xdotool runs directly with these arguments; WaitForExit
            // blocks until its whole chain, sleeps included, has finished.
            using (Process xdo = Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false }))
                xdo.WaitForExit();
        }

        /// <summary>The middle of a document's name cell, on the screen.</summary>
        private static Point OnScreen(string document)
        {
            // Geometry is read on the window's UI thread, where its controls live.
            return On(window, () =>
            {
                // The first DataGridView found among the direct children of the grid control is
                // the one holding the rows.
                DataGridView rows = Grid.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<DataGridView>()).First();
                // The row is matched through its bound DataRowView; First throws while the
                // document is not listed.
                int index = rows.Rows.Cast<DataGridViewRow>().First(r => (string)((System.Data.DataRowView)r.DataBoundItem)["DisplayName"] == document).Index;
                // The visible column bound to DisplayName; with cutOverflow false the whole cell
                // rectangle comes back even when it is partly scrolled out.
                Rectangle cell = rows.GetCellDisplayRectangle(rows.Columns.Cast<DataGridViewColumn>().First(c => c.Visible && c.DataPropertyName == "DisplayName").Index, index, false);
                // A cell at (100, 40), 200 wide and 22 high, gives (200, 51) in grid coordinates,
                // which is then converted to screen coordinates for xdotool.
                return rows.PointToScreen(new Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2));
            });
        }

        public static void CheckInAndAdd()
        {
            StartSignedIn();
            // Not uploaded, so this one starts as New, while the next one is sent to the server.
            Add("Carter Family Trust", "Trust Deed.txt", false);
            Add("Carter Family Trust", "Trust Accounts.txt");
            Open("Carter Family Trust", "Trust Deed.txt", "Trust Accounts.txt");
            // The status is checked before any command, while the file is still only on this
            // computer.
            Assert.Equal("New", StatusOf("Trust Deed.txt"));

            // a file added on this computer goes to the server
            Select("Trust Deed.txt");
            Command("checkInToolStripMenuItem");
            // Unlike the check-in of the checked-out document below, this check-in has no dialog
            // that the job answers.
            WaitFor(() => StatusOf("Trust Deed.txt") == "Checked In", "the new file's check-in");

            Select("Trust Accounts.txt");
            Command("checkOutToolStripMenuItem");
            // The check-out opens a dialog whose OK the job clicks before the status changes.
            ClickOk(Dialog("DocumentCheckout"));
            WaitFor(() => StatusOf("Trust Accounts.txt") == "Checked Out", "the check-out");

            Select("Trust Accounts.txt");
            Command("checkInToolStripMenuItem");
            ClickOk(Dialog("DocumentCheckin"));
            WaitFor(() => StatusOf("Trust Accounts.txt") == "Checked In", "the check-in");
            // One check-out and check-in cycle must leave the Version cell at "2".
            Assert.Equal("2", Cell("Trust Accounts.txt", "Version"));
        }

        public static void LockUnlock()
        {
            StartSignedIn();
            Add("Baker & Sons", "Invoice 17.txt");
            Open("Baker & Sons", "Invoice 17.txt");

            Select("Invoice 17.txt");
            Command("lockToolStripMenuItem");
            // Locking asks for confirmation in a message box, which must be answered Yes before
            // the status changes.
            Answer("Yes");
            WaitFor(() => StatusOf("Invoice 17.txt") == "Locked", "the lock");

            Select("Invoice 17.txt");
            Command("unlockToolStripMenuItem");
            Answer("Yes");
            // Unlocking returns the document to Checked In rather than to any other state.
            WaitFor(() => StatusOf("Invoice 17.txt") == "Checked In", "the unlock");
        }

        public static void RenameDeletePublish()
        {
            StartSignedIn();
            Add("Acme Corporation", "Draft Report.txt");
            Add("Acme Corporation", "Old Memo.txt");
            Open("Acme Corporation", "Draft Report.txt", "Old Memo.txt");

            Select("Draft Report.txt");
            Command("renameMenuItem");
            Form rename = Dialog("DocumentRename");
            // The name is emptied on the dialog's UI thread before OK, so the refusal path runs.
            On(rename, () => { Field<TextBox>(rename, "txtNewName").Text = ""; });
            ClickOk(rename);
            // Answer returns the message box text read before its OK is clicked.
            Assert.StartsWith("Enter a document name", Answer("OK"));
            // The refusal keeps the same rename dialog open, so the new name is typed into it.
            Assert.Same(rename, Dialog("DocumentRename"));
            On(rename, () => { Field<TextBox>(rename, "txtNewName").Text = "Final Report"; });
            ClickOk(rename);
            // The name is typed without an extension, but the grid must show it with the original
            // ".txt" and no longer list the old name.
            WaitFor(() => Documents().Contains("Final Report.txt") && !Documents().Contains("Draft Report.txt"), "the new name");

            Select("Final Report.txt");
            Command("publishMenuItems");
            ClickOk(Dialog("DocumentPublish"));
            // IsPublished is compared through ToString, so a true value reads "True".
            WaitFor(() => Cell("Final Report.txt", "IsPublished") == "True", "the publish");

            Select("Old Memo.txt");
            Command("deleteToolStripMenuItem");
            // The delete confirmation is answered OK, after which the row has to leave the grid.
            Answer("OK");
            WaitFor(() => !Documents().Contains("Old Memo.txt"), "the deleted row to go");
            // the client chosen again lists what the server has
            Open("3 Rivers Ltd");
            Open("Acme Corporation", "Final Report.txt");
            // The document has to stay gone after the reload, which shows the deletion reached the
            // server.
            Assert.DoesNotContain("Old Memo.txt", Documents());
        }

        public static void ViewAndCopy()
        {
            StartSignedIn();
            Add("3 Rivers Ltd", "Board Minutes.txt");
            Open("3 Rivers Ltd", "Board Minutes.txt");

            Select("Board Minutes.txt");
            Command("viewPropertiesMenuItem");
            Form properties = Dialog("DocumentProperties");
            // The properties list is read on the dialog's thread, and the second column of every
            // item is joined with "|" so that the client's name can be searched for anywhere in
            // it.
            Assert.Contains("3 Rivers Ltd", On(properties, () => string.Join("|", Field<ListView>(properties, "lvProperties").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text))));
            ClickOk(properties);

            Select("Board Minutes.txt");
            Command("viewReadOnly");
            // Editor waits for xedit holding the file, and OpenedFile takes the path from its
            // command line; the content must equal what Add wrote.
            string shown = OpenedFile(Editor("Board Minutes.txt"));
            Assert.Equal("Board Minutes.txt of 3 Rivers Ltd\n", File.ReadAllText(shown));

            Select("Board Minutes.txt");
            Command("copyReadOnlyToClipboardToolStripMenuItem");
            string copied = null;
            // The clipboard is read on the window's STA thread; copied is set inside the condition
            // and stays null until the clipboard holds a file drop list.
            WaitFor(() => (copied = On(window, () => Clipboard.GetFileDropList().Cast<string>().FirstOrDefault())) != null, "the clipboard's file");
            Assert.Equal("Board Minutes.txt of 3 Rivers Ltd\n", File.ReadAllText(copied));
        }

        public static void DoubleClickAndDrag()
        {
            StartSignedIn();
            Add("3 Rivers Ltd", "Cash Flow.txt");
            Open("3 Rivers Ltd", "Cash Flow.txt");

            // a double-click on the row edits the document
            Point row = OnScreen("Cash Flow.txt");
            // Button 1 is clicked twice, 100 ms apart, at the cell's centre, which the grid takes
            // as a double-click.
            Xdo("mousemove " + row.X + " " + row.Y + " click --repeat 2 --delay 100 1");
            Process editor = Editor("Cash Flow.txt");
            // The double-click checks the document out while its editor is running.
            WaitFor(() => StatusOf("Cash Flow.txt") == "Checked Out", "the double-click's check-out");
            editor.Kill();
            // Killing the editor ends the edit, and the check-in that follows is given 90 seconds
            // instead of the default 60.
            WaitFor(() => StatusOf("Cash Flow.txt") == "Checked In", "the check-in after the editor closed", 90);

            // the row dragged onto the local file list drops as a copy of the document
            ListView files = Field<ListView>(window, "localDriveListView");
            string dropped = null;
            On(window, () =>
            {
                // Without a Copy effect set on DragEnter, no DragDrop would be raised on the list.
                files.DragEnter += (s, e) => e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
                // Mono's data object keeps the StringCollection it was given; .NET turns it into a string[]
                files.DragDrop += (s, e) => dropped = ((System.Collections.IEnumerable)e.Data.GetData(DataFormats.FileDrop)).Cast<string>().Single();
            });
            // The centre of the list, in screen coordinates, is the drop target.
            Point target = On(window, () => files.PointToScreen(new Point(files.Width / 2, files.Height / 2)));
            // The row's position is read again, since the grid may have refreshed after the
            // check-in.
            row = OnScreen("Cash Flow.txt");
            // The short 10,10 move after mousedown starts the drag, the sleeps let the drag loop
            // run, and the final 5,5 move over the target comes before mouseup so the drop lands
            // on the list.
            Xdo("mousemove " + row.X + " " + row.Y + " mousedown 1 mousemove_relative 10 10 sleep 0.5 mousemove " + target.X + " " + target.Y + " sleep 0.5 mousemove_relative 5 5 sleep 0.5 mouseup 1");
            WaitFor(() => dropped != null, "the drop");
            // The dropped path must carry the document's display name, and its content must be the
            // document's text.
            Assert.Equal("Cash Flow.txt", Path.GetFileName(dropped));
            Assert.Equal("Cash Flow.txt of 3 Rivers Ltd\n", File.ReadAllText(dropped));
        }

        public static void LockedListedAgain()
        {
            StartSignedIn();
            Add("Baker & Sons", "Payroll 17.txt");
            Open("Baker & Sons", "Payroll 17.txt");
            Select("Payroll 17.txt");
            Command("lockToolStripMenuItem");
            // The lock's confirmation is answered Yes before the status is awaited.
            Answer("Yes");
            WaitFor(() => StatusOf("Payroll 17.txt") == "Locked", "the lock");

            // another client, then this one again: the locked document is listed, and unlocks
            Open("3 Rivers Ltd");
            // Open does not wait for the old rows to leave, so the job waits here until this
            // client's document is gone from the grid.
            WaitFor(() => !Documents().Contains("Payroll 17.txt"), "the other client's documents");
            Open("Baker & Sons", "Payroll 17.txt");
            // Right after listing again, the document still shows as Locked and can be unlocked as
            // usual.
            Assert.Equal("Locked", StatusOf("Payroll 17.txt"));
            Select("Payroll 17.txt");
            Command("unlockToolStripMenuItem");
            Answer("Yes");
            WaitFor(() => StatusOf("Payroll 17.txt") == "Checked In", "the unlock");
        }

        /// <summary>The document's 38 bytes show as 1 (KB), as the grid's commands fill the row.</summary>
        public static void SizeInKilobytes()
        {
            StartSignedIn();
            Add("Carter Family Trust", "Wages Book.txt");
            Open("Carter Family Trust", "Wages Book.txt");
            // 38 bytes divided by 1024 truncates to 0, so the expected "1" rules out plain integer
            // division.
            Assert.Equal("1", Cell("Wages Book.txt", "Size"));

            Select("Wages Book.txt");
            Command("checkOutToolStripMenuItem");
            ClickOk(Dialog("DocumentCheckout"));
            WaitFor(() => StatusOf("Wages Book.txt") == "Checked Out", "the check-out");
            // The size must read the same after the check-out refreshes the row.
            Assert.Equal("1", Cell("Wages Book.txt", "Size"));
            Select("Wages Book.txt");
            Command("cancelCheckOutMenuItem");
            Answer("OK");
            WaitFor(() => StatusOf("Wages Book.txt") == "Checked In", "the cancelled check-out");
            // It must still read the same after the cancelled check-out.
            Assert.Equal("1", Cell("Wages Book.txt", "Size"));

            VertSearchTool search = Field<VertSearchTool>(window, "vertSearchTool");
            // The search panel is opened through a posted click, so the test thread does not wait
            // on the UI thread.
            Post(window, () => Field<Button>(window, "searchActivateButton").PerformClick());
            WaitFor(() => On(window, () => search.Visible), "the search panel");
            On(window, () =>
            {
                Field<TextBox>(search, "DocumentSearchInput").Text = "Wages";
                Field<Button>(search, "WordSearchButton").PerformClick();
            });
            // The word search must return exactly this one document, and its row in the results
            // must show the size the same way.
            WaitFor(() => Documents().SequenceEqual(new[] { "Wages Book.txt" }), "the word search's results");
            Assert.Equal("1", Cell("Wages Book.txt", "Size"));
        }
    }
}
