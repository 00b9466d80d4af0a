/*
 * SyncDataFiles points the client's config at an address where nothing listens and signs in again
 * to go offline. Offline, it adds two documents, one with a class the server refuses, then
 * restores the config in a finally block and signs in online. It starts the data-file
 * synchronization, waits for the failure, and opens the failure list. There it corrects the
 * refused document through the metadata editor that a hyperlink cell opens, and runs the
 * synchronization again until both documents are listed on the server. SyncClientList posts a new
 * client to the server's client handler, refreshes the client list through the menu, and removes
 * the client again in finally.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using MELRILIX.Document.ClientLogic.Classes;
using MELRILIX.Document.PfxDocument.Classes;
using MELRILIX.Document.Services.Entity;
using Xunit;

namespace MELRILIX.Document.Tests
{
    public partial class ExplorerTests
    {
        [Fact] public void SyncDataFilesUploadsOfflineWorkAndSynchronizesAFailureOnceEdited() { Run("SyncDataFiles"); }
        [Fact] public void SyncClientListShowsAClientAddedOnTheServer() { Run("SyncClientList"); }
    }

    public static partial class ExplorerJobs
    {
        /// <summary>A document added while offline: kept in the user's check-in folder until synchronized.</summary>
        private static Guid AddOffline(string name, int classCode)
        {
            // A unique temporary file name, so the source file never shares the display name.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(file, "written while offline");
            // Unlike Add, the client's guid and id are written out here rather than read from the
            // client list, and the folder is Correspondence, which the job later chooses under the
            // client.
            MetadataEntity metadata = new MetadataEntity { OfficeId = 1, OrganizationCode = "DEMO", ClientGuid = new Guid("b7d2e4f1-6a3c-4d8e-9f12-2e0c8a1b3c22"), ClientId = "BAKER01", ClientName = "Baker & Sons", DisplayName = name, FileName = name, SourceFileName = file, ClassCode = classCode, SubclassCode = 1, Year = "2024", DocumentPath = "\\Correspondence", UploadFlag = true };
            UserSessionManager.CurrentInstance.DocService.AddDocument(ref metadata, file);
            File.Delete(file);
            // AddDocument fills DocumentGuid through the ref, and the job reads the local metadata
            // by that guid afterwards.
            return metadata.DocumentGuid;
        }

        /// <summary>Adds or removes a client on the server, as the office's administrator does.</summary>
        private static void ServerClient(string clientId, string clientName, bool active)
        {
            UserEntity user = UserSessionManager.CurrentInstance.DocService.CurrentUser;
            using (WebClient web = new WebClient())
                web.UploadValues(user.DefaultOffice.DocumentUrl.TrimEnd('/') + "/client.ashx?DskTSSOAuth=" + Uri.EscapeDataString(user.Token),
                    new NameValueCollection { { "ClientId", clientId }, { "ClientName", clientName }, { "OrganizationCode", "DEMO" }, { "IsActive", active ? "true" : "false" } });
        }

        public static void SyncDataFiles()
        {
            StartSignedIn();
            PfxDocumentServices services = UserSessionManager.CurrentInstance.DocService;
            // offline: the server's address does not answer when the client signs in again
            string config = Path.Combine(PfxDocumentServices.ApplicationPath, "Config", "Document Client.config"), online = File.ReadAllText(config);
            Guid unfiled;
            try
            {
                File.WriteAllText(config, Regex.Replace(online, @"(?<=URL>http://)[^/]+", "127.0.0.1:1"));
                UserSessionManager.CurrentInstance.Login();
                Assert.Equal(ConnectionStates.Offline, services.ConnectionStatus);
                AddOffline("Offline minutes.txt", 1);
                // a class the company does not have: the server refuses it until the user picks one
                unfiled = AddOffline("Unfiled note.txt", 9);
            }
            finally
            {
                // Restored in finally, so a failed assertion above still leaves later jobs a
                // reachable server.
                File.WriteAllText(config, online);
                UserSessionManager.CurrentInstance.Login();
            }
            Assert.Equal(ConnectionStates.Online, services.ConnectionStatus);

            // The click is posted because synchronization opens a modal progress dialog.
            Post(window, () => Field<ToolStripMenuItem>(window, "dataFilesToolStripMenuItem").PerformClick());
            Form progress = Dialog("SynchronizationDialog");
            Button errors = Field<Button>(progress, "btnErrors");
            // The errors button becoming enabled is the sign that this run ended with a failure.
            WaitFor(() => On(progress, () => errors.Enabled), "the synchronization to finish with a failure");
            Assert.True(ShowsCaption(Field<Button>(progress, "cmdOk")), "The OK button's caption is hidden.");
            // The errors button opens the list of failed documents.
            On(progress, () => errors.PerformClick());

            Form failures = Dialog("DocumentSynchronize");
            GridView view = Field<GridView>(failures, "grdView1");
            // Single requires exactly one failed row with that name, and its grid row index is
            // kept.
            int row = On(failures, () => Enumerable.Range(0, view.DataRowCount).Single(r => (string)view.GetDataRow(r)["DisplayName"] == "Unfiled note.txt"));
            Assert.Contains("Class 9 / subclass 1 not found", On(failures, () => (string)view.GetDataRow(row)["ErrorMessage"]));
            RepositoryItemHyperLinkEdit edit = Field<RepositoryItemHyperLinkEdit>(failures, "repositoryItemHyperLinkEdit1");
            // The row is focused first, so the hyperlink's click acts on the refused document.
            On(failures, () => { view.FocusedRowHandle = row; });
            // RaiseClick is non-public and is invoked with the grid control as sender; it is
            // posted since it opens a modal editor.
            Post(failures, () => typeof(RepositoryItemHyperLinkEdit).GetMethod("RaiseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(edit, new object[] { Field<GridControl>(failures, "grdDocument") }));
            Form metadata = Dialog("DocumentMetadataEdit");
            Assert.Equal("Unfiled note.txt", On(metadata, () => Field<TextBox>(metadata, "txtDocName").Text));
            On(metadata, () =>
            {
                // The first class in the list is chosen, which the later check expects to be class
                // code 1.
                Field<ComboBox>(metadata, "cboClass").SelectedIndex = 0;
                Field<TextBox>(metadata, "txtKeywords").Text = "filed";
            });
            ClickOk(metadata);
            // The edit is awaited in the local metadata, office 1, since the document is not yet
            // on the server.
            WaitFor(() => services.GetMetadataLocal(1, unfiled).Keywords == "filed", "the edited metadata");
            Assert.Equal(1, services.GetMetadataLocal(1, unfiled).ClassCode);

            // Synchronize runs the synchronization again; once it succeeds no further dialog opens
            ClickOk(failures);
            // The status label is back at "Online" once synchronization is over.
            WaitFor(() => Status == "Online", "the synchronization to end");
            // The documents were added under Correspondence, so that folder node is appended to
            // the client's path.
            Choose(Client("Baker & Sons").Concat(new[] { "Correspondence" }).ToArray());
            WaitFor(() => Documents().Contains("Offline minutes.txt") && Documents().Contains("Unfiled note.txt"), "the synchronized documents on the server");
        }

        public static void SyncClientList()
        {
            StartSignedIn();
            // The client is created on the server only, and the explorer's list must pick it up
            // through the menu.
            ServerClient("DALTON01", "Dalton Partners", true);
            try
            {
                // The client-list refresh is started from the window's menu and posted.
                Post(window, () => Field<ToolStripMenuItem>(window, "clientListToolStripMenuItem").PerformClick());
                // The new client must appear among the company's children in the tree.
                WaitFor(() => Children(Company).Contains("Dalton Partners"), "the new client in the client list");
            }
            finally
            {
                // the other jobs see the seed's clients again
                ServerClient("DALTON01", "Dalton Partners", false);
                // The list is refreshed directly, so the cached client list no longer holds the
                // removed client.
                new SyncService().RefreshClientList();
            }
        }
    }
}
