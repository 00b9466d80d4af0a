/*
 * Two library jobs are driven while the explorer holds the signed-in session. ComDirectEdit runs
 * DirectEdit's COM registration function through reflection and checks that the COM+ catalog has
 * one application named DocumentDrive whose first component carries the class's GUID. It then
 * reads a listed document's office id and guid from the grid, calls DoDirectEdit in this process,
 * and tracks the document's status and version through the document service until the editor is
 * killed and the check-in ends. UserPickup builds the library's internal picker form by reflection
 * on the window's thread, waits for the server's users, narrows them with Find, and picks one.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using COMAdmin;
using MELRILIX.Document.ClientLogic.Classes;
using MELRILIX.Document.PfxDocument.Classes;
using MELRILIX.Document.Services.Entity;
using Xunit;

// The library's jobs that other programs run while the explorer holds the session: the direct
// edit that COM callers start, and the user picker.

namespace MELRILIX.Document.Tests
{
    public partial class ExplorerTests
    {
        [Fact] public void ComDirectEditRegistersAndEditsADocumentGivenById() { Run("ComDirectEdit"); }
        [Fact] public void UserPickupFindsUsersOnTheServerAndOneIsPicked() { Run("UserPickup"); }
    }

    public static partial class ExplorerJobs
    {
        public static void ComDirectEdit()
        {
            // Registration, as regasm runs it, puts the component into the COM+ catalog.
            MethodInfo register = typeof(DirectEdit).GetMethods(BindingFlags.Static | BindingFlags.NonPublic).First(m => m.IsDefined(typeof(ComRegisterFunctionAttribute), false));
            // The function receives the type being registered, as regasm passes it.
            register.Invoke(null, new object[] { typeof(DirectEdit) });
            COMAdminCatalogCollection apps = (COMAdminCatalogCollection)new COMAdminCatalogClass().GetCollection("Applications");
            // The collection is empty until Populate runs, so Count is read only after it.
            apps.Populate();
            // Single requires exactly one application with that name in the catalog.
            COMAdminCatalogObject app = Enumerable.Range(0, apps.Count).Select(i => (COMAdminCatalogObject)apps[i]).Single(a => (string)a.get_Value("Name") == "DocumentDrive");
            COMAdminCatalogCollection components = (COMAdminCatalogCollection)apps.GetCollection("Components", app.Key);
            components.Populate();
            // "B" formats the GUID in braces, e.g. "{00000000-0000-0000-0000-000000000000}"; only
            // the first component is compared.
            Assert.Equal(typeof(DirectEdit).GUID.ToString("B"), ((COMAdminCatalogObject)components[0]).get_Value("CLSID"));

            StartSignedIn();
            Choose("Demo Accounting Firm", "Main Office", "Demo Company", "Acme Corporation");
            WaitFor(() => Documents().Contains("Trial Balance.csv"), "the client's documents");
            DataRow row = Rows().First(r => (string)r["DisplayName"] == "Trial Balance.csv");
            int officeId = Convert.ToInt32(row["OfficeId"]);
            // The cell is turned into text and parsed, since the row's value type is not relied
            // on.
            Guid document = new Guid(row["DocumentGuid"].ToString());
            PfxDocumentServices services = UserSessionManager.CurrentInstance.DocService;

            // DoDirectEdit is given the guid as text, called from the test thread.
            new DirectEdit().DoDirectEdit(officeId, document.ToString());
            Process editor = Editor("Trial Balance.csv");
            // The status is read from the service as soon as the editor is running.
            Assert.Equal(DocumentStatus.CheckedOut, services.GetMetadata(officeId, document).Status);

            string file = OpenedFile(editor);
            File.AppendAllText(file, "Adjustments,0\n");
            editor.Kill();
            // The check-in after the editor closes is given 90 seconds, and afterwards the version
            // must be 2.
            WaitFor(() => services.GetMetadata(officeId, document).Status == DocumentStatus.CheckedIn, "the check-in after the editor closed", 90);
            Assert.Equal(2, services.GetMetadata(officeId, document).Version);
        }

        public static void UserPickup()
        {
            StartSignedIn();
            // The picker is internal to the library: made as its callers there make it.
            Type type = typeof(UserSessionManager).Assembly.GetType("MELRILIX.Document.ClientLogic.UI.Forms.UserPickup");
            Form pickup = null;
            // ShowDialog is posted to the window's thread so it does not block the test; pickup is
            // set there before the dialog shows.
            Post(window, () => { pickup = (Form)Activator.CreateInstance(type, 1, 1, "DEMO"); pickup.ShowDialog(window); });
            Form dialog = Dialog("UserPickup");
            DevExpress.XtraGrid.Views.Grid.GridView users = Field<DevExpress.XtraGrid.Views.Grid.GridView>(dialog, "userListGridView");
            // the list is filled by the dialog's Load and by Find; the grid shows it once bound
            Func<string[]> shown = () => On(dialog, () => Enumerable.Range(0, users.DataRowCount).Select(i => Convert.ToString(users.GetRowCellValue(i, users.Columns["UserId"]))).OrderBy(u => u).ToArray());
            // Exactly two users are expected before any filter.
            WaitFor(() => shown().SequenceEqual(new[] { "demo", "jane" }), "the server's users");

            On(dialog, () =>
            {
                // A partial id is typed, and Find has to narrow the list to the one matching user.
                Field<TextBox>(dialog, "txtUserId").Text = "jan";
                Field<Button>(dialog, "cmdFind").PerformClick();
            });
            WaitFor(() => shown().SequenceEqual(new[] { "jane" }), "the one user found");
            On(dialog, () =>
            {
                // Row 0 is the only row left, and it is focused and selected before OK is clicked.
                users.FocusedRowHandle = 0;
                users.SelectRow(0);
                Field<Button>(dialog, "cmdOk").PerformClick();
            });
            WaitFor(() => !dialog.Visible, "the picker to close");
            Assert.Equal(DialogResult.OK, pickup.DialogResult);
            // SelectedUser is read by reflection because the form's type is internal to the
            // library.
            Assert.Equal("jane", ((DocumentUserEntity)type.GetProperty("SelectedUser").GetValue(pickup)).UserId);
        }
    }
}
