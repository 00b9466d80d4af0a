/*
 * Gives the client's forms and menus a set of static actions on selected documents. Each action
 * asks for confirmation where needed, calls the document service held by
 * UserSessionManager.CurrentInstance, and refreshes the selected DocumentEntity objects in place
 * from the returned metadata through CreateDocumentEntity. Favorites and recent folders are kept
 * in DocUserSettings as strings of serialized XML, matched on client guid and folder code, and
 * saved after each change. Temporary copies made for viewing or copying are recorded in
 * TempFilesToDelete, which PurgeTempFiles later works through. The other helpers turn entity lists
 * into DataTables, map metadata to and from XML, build local document paths, compute expiration
 * dates, and feed tax and scan files from the watcher folders to the routing service, moving
 * failures into an Incomplete folder.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;
using System.Collections.Specialized;
using System.Xml;
using System.Windows.Forms;
using MELRILIX.Document.Services.Entity;
using MELRILIX.Document.PfxDocument.Classes;
using MELRILIX.Document.ClientLogic.DataSets;
using MELRILIX.Document.ClientLogic.UI.Forms;

namespace MELRILIX.Document.ClientLogic.Classes
{
	/// <summary>
	/// This class contains functionalities commonly used throughout Document.
	/// </summary>
	public sealed class DocumentFunctions
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public DocumentFunctions()
		{ }

		#region AddFavorite Method
		/// <summary>
		/// This method adds folders to the favorites list to just below the favorites toolbar.
		/// </summary>
		/// <param name="clientInfo">The routing information for the drop.</param>
		public static bool AddFavorite(ClientRoutingInfo clientInfo) 
		{
			// The favorites list can be null in the settings. Creating an empty collection here
			// lets the duplicate scan and the Add below run on first use, and the Save at the end
			// then stores the new list.
			if(UserSessionManager.CurrentInstance.DocUserSettings.FavoritesList == null) 
			{
				UserSessionManager.CurrentInstance.DocUserSettings.FavoritesList = new StringCollection();
			}
		
			ClientRoutingInfo srcClientNode = clientInfo;
		
			// The template folder name is used as both the Tag and the id attribute of the entry,
			// and for folder nodes it also starts the display name.
			String templateFolderName = DocumentClientFunctions.GetTemplateFolderName(clientInfo);
			
			// The entry is built as a detached "favorite" element with Tag, id and Name attributes
			// and one clientInfo child holding the five routing values. Only its OuterXml text
			// goes into the settings, and the duplicate scan below parses those stored strings
			// back into XML.
			XmlDocument doc = new XmlDocument();
			XmlElement newFavorite = doc.CreateElement("favorite");
			XmlAttribute tagAttr = doc.CreateAttribute("Tag");
			XmlAttribute idAttr = doc.CreateAttribute("id");
			XmlAttribute nameAttr = doc.CreateAttribute("Name");
			tagAttr.Value = templateFolderName;
			idAttr.Value = templateFolderName;

			DataRow clientRow;
			// The client row is found by a filter string with the guid placed between single
			// quotes. The [0] index throws if no row matches, and nothing in this method catches
			// it, so the caller receives the exception and no favorite is stored.
			clientRow = UserSessionManager.ClientList.Client.Select("ClientGuid = '" + clientInfo.ClientGuid + "'")[0];
	
			// The display name depends on the node kind. "Client" gives the bare client name, and
			// "d" gives folder and client, so folder "Returns" in client "North Office" becomes
			// "Returns in North Office". Any other kind leaves the Name attribute with its empty
			// default value.
			switch(clientInfo.ClientListNodeName) 
			{
				case "Client":
					nameAttr.Value = (string)clientRow["ClientName"];
					break;
				case "d":
					nameAttr.Value = templateFolderName + " in " + (string)clientRow["ClientName"];
					break;
				default:break;
			}
	
			// The children under clientInfo are clientGuid, clientListNodeName, folderCode,
			// nodeXPath and officeId. The scan below finds them by element name, so their order is
			// not relied on there.
			XmlNode nodeInfo = doc.CreateElement("clientInfo");
			XmlElement clientGuid = doc.CreateElement("clientGuid");
			clientGuid.InnerText = srcClientNode.ClientGuid.ToString();
			XmlElement clientListNodeName = doc.CreateElement("clientListNodeName");
			clientListNodeName.InnerText = srcClientNode.ClientListNodeName;
			XmlElement folderCode = doc.CreateElement("folderCode");
			folderCode.InnerText = srcClientNode.FolderCode.ToString();
			XmlElement nodeXPath = doc.CreateElement("nodeXPath");
			nodeXPath.InnerText = srcClientNode.NodeXPath;
			XmlElement officeId = doc.CreateElement("officeId");
			officeId.InnerText = srcClientNode.OfficeId.ToString();
	
			nodeInfo.AppendChild(clientGuid);
			nodeInfo.AppendChild(clientListNodeName);
			nodeInfo.AppendChild(folderCode);
			nodeInfo.AppendChild(nodeXPath);
			nodeInfo.AppendChild(officeId);
	
			newFavorite.AppendChild(nodeInfo);
	
			newFavorite.Attributes.Append(tagAttr);
			newFavorite.Attributes.Append(idAttr);
			newFavorite.Attributes.Append(nameAttr);
	
			// Every stored entry is parsed and compared with the new one on the clientGuid and
			// folderCode texts alone. Node name, path, office and display name play no part, so
			// the same client and folder code reached another way counts as already present.
			bool bExists = false;
			System.Collections.IEnumerator xmlEnum = ((System.Collections.IEnumerable)UserSessionManager.CurrentInstance.DocUserSettings.FavoritesList).GetEnumerator();
			while(xmlEnum.MoveNext()) 
			{
				XmlDocument favDoc = new XmlDocument();
				favDoc.LoadXml((string)xmlEnum.Current);
				// Each stored string must be well-formed XML containing clientGuid and folderCode
				// elements. A string without them makes SelectSingleNode return null, and the
				// InnerText access then throws out of this method.
				bool bIsClientGuidMatch = (favDoc.SelectSingleNode("//clientGuid").InnerText == newFavorite.SelectSingleNode("//clientGuid").InnerText);
				bool bIsFolderCodeMatch = (favDoc.SelectSingleNode("//folderCode").InnerText == newFavorite.SelectSingleNode("//folderCode").InnerText);
				if(bIsClientGuidMatch) 
				{
					if(bIsFolderCodeMatch) 
					{
						bExists=true;
					}
				}
			}
			// New entries go at the end of the list. An entry that already exists keeps its
			// position and its stored name.
			if(!bExists) 
			{
				UserSessionManager.CurrentInstance.DocUserSettings.FavoritesList.Add(newFavorite.OuterXml);                
			}
			// Save runs whether or not an entry was added, and the method returns true on every
			// path that does not throw.
			UserSessionManager.CurrentInstance.DocUserSettings.Save();
			return true;
		}

		#endregion AddFavorite Method

		#region AddRecentFolder Method
		/// <summary>
		/// This method adds folders to the Recent Clients list in the File menu
		/// </summary>
		/// <param name="clientInfo">The routing information for the folder.</param>
		public static bool AddRecentFolder(ClientRoutingInfo clientInfo) 
		{
			// Only client nodes and "d" folder nodes are recorded. For any other node kind nothing
			// is read, changed or saved, and the method still returns true.
			if(clientInfo.ClientListNodeName == "Client" || clientInfo.ClientListNodeName == "d")
			{
				// This is the same lookup as in AddFavorite, cast to the typed row so the client
				// name and the related CompanyTemplatesRow can be read. If no row matches, the [0]
				// index throws to the caller.
				clientListCache.ClientRow clientRow = (clientListCache.ClientRow)UserSessionManager.ClientList.Client.Select("ClientGuid = '" + clientInfo.ClientGuid + "'")[0];
				XmlDocument temp = new XmlDocument();
				// With no resolver set, loading the template text does not fetch any external
				// resource it refers to, such as a DTD.
				temp.XmlResolver = null;

				// The client's company template is XML whose "d" elements carry the folder code in
				// attribute "c" and the folder name in attribute "n", as the query and the name
				// lookup below read them.
				temp.LoadXml(clientRow.CompanyTemplatesRow.Template);
				// The folder code is placed in the XPath as text, so folder code 12 gives
				// //d[@c='12']. The node found is used only when the code is not zero.
				XmlNode folderNode = temp.SelectSingleNode("//d[@c='" + clientInfo.FolderCode + "']");

				// Folder code 0 takes the bare client name, and any other code takes "folder in
				// client". A code with no matching "d" element leaves folderNode null, so reading
				// its attributes throws out of this method. The name is written into the caller's
				// clientInfo as well as into the entry.
				if (clientInfo.FolderCode == 0)
				{
					clientInfo.FolderName = clientRow.ClientName;
				}
				else
				{
					clientInfo.FolderName = folderNode.Attributes["n"].Value + " in " + clientRow.ClientName;
				}

				XmlDocument doc = new XmlDocument();
				// The entry has the same shape as a favorite but is rooted at "recentClient", with
				// the folder display name in all three attributes where a favorite uses the
				// template folder name.
				XmlElement newEntry = doc.CreateElement("recentClient");
				XmlAttribute tagAttr = doc.CreateAttribute("Tag");
				XmlAttribute idAttr = doc.CreateAttribute("id");
				XmlAttribute nameAttr = doc.CreateAttribute("Name");
				nameAttr.Value = clientInfo.FolderName;
				tagAttr.Value = clientInfo.FolderName;
				idAttr.Value = clientInfo.FolderName;	
			
				XmlNode nodeInfo = doc.CreateElement("clientInfo");
				XmlElement clientGuid = doc.CreateElement("clientGuid");
				clientGuid.InnerText = clientInfo.ClientGuid.ToString();
				nodeInfo.AppendChild(clientGuid);
				XmlElement clientListNodeName = doc.CreateElement("clientListNodeName");
				clientListNodeName.InnerText = clientInfo.ClientListNodeName;
				nodeInfo.AppendChild(clientListNodeName);
				XmlElement folderCode = doc.CreateElement("folderCode");
				folderCode.InnerText = clientInfo.FolderCode.ToString();
				nodeInfo.AppendChild(folderCode);
				XmlElement nodeXPath = doc.CreateElement("nodeXPath");
				nodeXPath.InnerText = clientInfo.NodeXPath;
				nodeInfo.AppendChild(nodeXPath);
				XmlElement officeId = doc.CreateElement("officeId");
				officeId.InnerText = clientInfo.OfficeId.ToString();
				nodeInfo.AppendChild(officeId);
				newEntry.AppendChild(nodeInfo);

				newEntry.Attributes.Append(tagAttr);
				newEntry.Attributes.Append(idAttr);
				newEntry.Attributes.Append(nameAttr);

				// The duplicate test is the same as in AddFavorite: a stored entry with the same
				// clientGuid and folderCode texts counts as present, and nothing is added or
				// reordered for it.
				bool bExists = false;
				System.Collections.IEnumerator xmlEnum = ((System.Collections.IEnumerable)UserSessionManager.CurrentInstance.DocUserSettings.RecentClientsList).GetEnumerator();
				while(xmlEnum.MoveNext()) 
				{
					XmlDocument favDoc = new XmlDocument();
					favDoc.LoadXml((string)xmlEnum.Current);
					bool bIsClientGuidMatch = (favDoc.SelectSingleNode("//clientGuid").InnerText == newEntry.SelectSingleNode("//clientGuid").InnerText);
					bool bIsFolderCodeMatch = (favDoc.SelectSingleNode("//folderCode").InnerText == newEntry.SelectSingleNode("//folderCode").InnerText);
					if(bIsClientGuidMatch) 
					{
						if(bIsFolderCodeMatch) 
						{
							bExists=true;
						}
					}
				}
				// A new entry is appended at the end, so index 0 holds the oldest one and is the
				// one dropped when the count passes RecentClientsShown. With a limit of 5 and five
				// entries stored, the sixth is added and the first removed, leaving 5.
				if(!bExists) 
				{
					UserSessionManager.CurrentInstance.DocUserSettings.RecentClientsList.Add(newEntry.OuterXml);
					// At most one entry is removed per call, so a list already longer than the
					// limit keeps its length rather than shrinking to it.
					if(UserSessionManager.CurrentInstance.DocUserSettings.RecentClientsList.Count > UserSessionManager.CurrentInstance.DocUserSettings.RecentClientsShown) 
					{
						UserSessionManager.CurrentInstance.DocUserSettings.RecentClientsList.RemoveAt(0);
					}
				}
				// Save runs for every client or folder visit that reaches this point, including
				// revisits that change nothing.
				UserSessionManager.CurrentInstance.DocUserSettings.Save();
			}
			// Returns true on every path that does not throw, whether or not an entry was
			// recorded.
			return true;
		}
		#endregion AddRecentFolder Method

		#region CancelCheckoutClicked Method
		/// <summary>
		/// This method calls the CancelCheckoutDocument proxy method to cancel the checkout
		/// on the selected documents.
		/// </summary>
		/// <param name="documents">Array of the selected document objects</param>
		/// <returns></returns>
		public static bool CancelCheckoutClicked(DocumentEntity[] documents)
		{
			PfxDocumentServices objService = UserSessionManager.CurrentInstance.DocService;
			string errmsg = "";
			DialogResult dlgResult;
			int iOfficeId;
			MetadataEntity metadata;

			try
			{
				errmsg = string.Empty;
				// Only the wording differs between one and several documents. The choice rests on
				// the array length, so an empty array gets the singular wording.
				if (documents.Length > 1)
				{
					dlgResult = MessageBox.Show("Are you sure you want to Cancel Check Out selected documents?", "Cancel Check Out", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
				}
				else
				{
					dlgResult = MessageBox.Show("Are you sure you want to Cancel Check Out the selected document?", "Cancel Check Out", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
				}

				// OK continues. Cancel or closing the box leaves every document untouched, and the
				// method returns true either way.
				if (dlgResult == DialogResult.OK)
				{
					foreach (DocumentEntity doc in documents)
					{
						try
						{
							// CreateDocumentEntity overwrites OfficeId with the value from the
							// returned metadata. Saving it first and restoring it afterwards keeps
							// the office the document was selected under.
							iOfficeId = doc.OfficeId;
							// The service call returns the document's current metadata, which
							// replaces the entity's fields below. The two trailing arguments are
							// passed empty.
							metadata = UserSessionManager.CurrentInstance.DocService.CancelCheckOutDocument(doc.OfficeId, doc.DocumentGuid, string.Empty, string.Empty);
							// Size is divided by 1024 and rounded up before it reaches the entity,
							// turning a byte count into whole kilobytes. For example, 1500 gives
							// 1500 / 1024.0 = 1.46, whose ceiling is 2; 1024 gives 1; 0 stays 0.
							metadata.Size = (Convert.ToInt32(Math.Ceiling(metadata.Size / 1024.0)));
							// The entity passed in is updated in place, so the caller's array
							// holds the new state, and the returned reference is that same object.
							CreateDocumentEntity(metadata, doc);
							doc.OfficeId = iOfficeId;
						}
						catch (System.Runtime.InteropServices.COMException exError)
						{
							Exception newError = new Exception("You do not have the proper permissions to complete this task.  Please check the following permission: Cancel Check-out", exError);
							LogFunctions.WriteLog(newError, true);
							return true;
						}
						catch (ApplicationException exError)
						{
							Exception newError = new Exception("You do not have the proper permissions to complete this task.  Please check the following permission: Cancel Check-out", exError);
							LogFunctions.WriteLog(newError, true);
							return true;
						}
						catch (Exception er)
						{
							Exception newError = new Exception("You do not have the proper permissions to complete this task.  Please check the following permission: Cancel Check-out", er);
							LogFunctions.WriteLog(newError, true);
							return true;
						}
					}
					if (errmsg != string.Empty)
					{
						MessageBox.Show("The following documents cannot have Check Out Cancelled:\n" + errmsg, "Cancel Check Out", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}

			}
			catch (Exception ex)
			{
				// Catches errors raised outside the per-document handlers, such as a null array,
				// and only logs them.
				LogFunctions.WriteLog(ex);
			}
			
			return true;
		}
		#endregion CancelCheckoutClicked Method

		#region CheckOutClicked Method
		/// <summary>
		/// This method handles Checkout functionality.
		/// This method is an event handler for Contextmenus.TN_CheckOut_Click
		/// </summary>
		/// <param name="clickedItems">Array of document objects selected for checkout.</param>
		public static bool CheckOutClicked(DocumentEntity[] clickedItems, int checkoutRetentionDays)
		{
			PfxDocumentServices objService = UserSessionManager.CurrentInstance.DocService;

			try
			{
				// The DocumentCheckout dialog receives the selection and the retention days and
				// carries out the check-out itself; this method only shows it modally.
				DocumentCheckout frmddCheckout = new DocumentCheckout(clickedItems, checkoutRetentionDays);
				if (frmddCheckout.ShowDialog() == DialogResult.OK)
					{
						frmddCheckout.Dispose();
					}
			}
			catch
			{
			}

			// True comes back whether the dialog was confirmed, cancelled or failed, because any
			// exception while creating or showing it is caught and dropped above.
			return true;
		}
		#endregion CheckOutClicked Method
		
		#region DeleteClicked Method
		/// <summary>
		/// This method handles the delete Checked in documents
		/// functionality.
		/// This method is an event handler for Contextmenus.TN_Delete_Click
		/// </summary>
		/// <param name="documents">List containing the documents to be deleted.</param>
		public static bool DeleteClicked(DocumentEntity[] documents)
		{
			PfxDocumentServices objService = UserSessionManager.CurrentInstance.DocService;
			string strFileName = string.Empty;
			string errmsg = string.Empty;

			try 
			{			
				bool isPermanent = false;

				DialogResult dlgResult;
				if (documents.Length > 1)
				{
					dlgResult = MessageBox.Show("Are you sure you want to delete these documents?", "Confirm Document Delete", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
				}
				else
				{
					dlgResult = MessageBox.Show("Are you sure you want to delete the document?", "Confirm Document Delete", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
				}
				// Declining the prompt returns false before any document is touched. False also
				// marks the first failure in the loop below.
				if (dlgResult!= DialogResult.OK)
				{
					return false;
				}

				for(int i=0; i < documents.Length; i++)
				{
					try 
					{
						// A document whose state is exactly DownloadedAndNotCheckedOut loses only
						// its local copy, and the server copy is left alone.
						if(documents[i].State == DocumentState.DownloadedAndNotCheckedOut)
						{
							UserSessionManager.CurrentInstance.DocService.DeleteDocumentLocal(documents[i].OfficeId,documents[i].DocumentGuid, false);
							continue;
						}
						// For every other document the local copy goes first and the server copy
						// second, both with isPermanent, which is false here. If the server call
						// fails, the local copy is already gone.
						UserSessionManager.CurrentInstance.DocService.DeleteDocumentLocal(documents[i].OfficeId,documents[i].DocumentGuid, isPermanent);
						UserSessionManager.CurrentInstance.DocService.DeleteDocument(documents[i].OfficeId, documents[i].DocumentGuid, isPermanent);
					}
					catch (ApplicationException ex) 
					{
						errmsg += "\n\t- " + documents[i].DisplayName +"\n" + ex.Message +"\n" ;
						System.Windows.Forms.MessageBox.Show("One of the selected items could not be deleted from the server. It may be published or you may not have permission \n to delete. Please contact your administrator for further assistance.", "Delete Failed", MessageBoxButtons.OK);		
						LogFunctions.WriteLog(ex, false);
						return false;
					}
					catch (Exception er)
					{
						errmsg +="\n\t- " + documents[i].DisplayName;
						System.Windows.Forms.MessageBox.Show("One of the selected items could not be deleted from the server. It may be published or you may not have permission \n to delete. Please contact your administrator for further assistance.", "Delete Failed", MessageBoxButtons.OK);		
						LogFunctions.WriteLog(er, false);
						return false;
					}
				}
			}
			catch
			{}

			// Also reached when something outside the per-document handlers throws, because the
			// outer catch drops it.
			return true;
		}
		#endregion DeleteClicked Method
		
		#region Direct Edit Method
		/// <summary>
		/// DirectEdit
		/// </summary>
		/// <param name="officeId">The Office Id of the document</param>
		/// <param name="documentGuids">The document Guid of the document</param>
		/// <returns>The metadata of the document.</returns>
		private delegate MetadataEntity DirectEditDelegate(int officeId, string documentGuids);
		/// <summary>
		/// This method handles Direct Edit functionality.
		/// This method is an event handler for DocButtons.DirectEdit_Click
		/// </summary>
		public static bool DirectEdit(DocumentEntity[] documents)
		{
			PfxDocumentServices objService = UserSessionManager.CurrentInstance.DocService;

			// Documents are checked and opened one at a time in array order. The first refusal or
			// failure returns false, and documents opened before it stay open.
			foreach(DocumentEntity document in documents)
			{
				// Locked and deleted documents are refused with an error box, whoever holds them.
				if(document.Status == DocumentStatus.Locked)
				{
					string strmess = "Cannot direct edit a locked document.";
					System.Windows.Forms.MessageBox.Show(strmess, "Direct edit failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				if(document.Status == DocumentStatus.Deleted)
				{
					string strmess = "Cannot direct edit a deleted document.";
					System.Windows.Forms.MessageBox.Show(strmess , "Direct edit failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				// A check-out held by someone else is refused; the holder is compared with the
				// current user's UserId.
				if(document.Status == DocumentStatus.CheckedOut 
					&& document.CheckedOutUser != UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId)
				{
					string strmess = "Cannot direct edit a checked out document.";
					System.Windows.Forms.MessageBox.Show(strmess, "Direct edit failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				// When the current user holds the check-out, the local checked-out copy is opened
				// directly from its path instead of going through direct edit.
				if(document.Status == DocumentStatus.CheckedOut 
					&& document.CheckedOutUser == UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId)
				{
					// This is the GeneralFunctions version of GetDocumentLocation, which also
					// takes the connection status and user id, not one of the overloads defined in
					// this class.
					string docPath = GeneralFunctions.GetDocumentLocation(UserSessionManager.CurrentInstance.DocService.ConnectionStatus, document.DocumentGuid.ToString(), document.DisplayName, document.Status, document.State, UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId); 
					try 
					{
						// Failures when opening the file are only logged, and the loop goes on to
						// the next document.
						UserSessionManager.CurrentInstance.DocService.OpenDocument(docPath);
					}
					catch (Exception e)
					{
						LogFunctions.WriteLog(e);
					}
				}
				else 
				{
					try
					{
						// Every other document goes through direct edit, and the login call is
						// repeated before each one.
						UserSessionManager.CurrentInstance.DocService.DirectEditLogin();
						UserSessionManager.CurrentInstance.DocService.DirectEdit(document.OfficeId,document.DocumentGuid.ToString());
					}
					catch (System.Runtime.InteropServices.COMException exError)
					{
						Exception newError = new Exception("You do not have the proper permissions to complete this task.  Please check the following permission: Direct Edit", exError);
						LogFunctions.WriteLog(newError, true);
						return false;
					}
					catch (ApplicationException exError)
					{
						Exception newError = new Exception("You do not have the proper permissions to complete this task.  Please check the following permission: Direct Edit", exError);
						LogFunctions.WriteLog(newError, true);
						return false;
					}
					catch (Exception er)
					{
						Exception newError = new Exception("You do not have the proper permissions to complete this task.  Please check the following permission: Direct Edit", er);
						LogFunctions.WriteLog(newError, true);
						return false;
					}
				}
			}

			return true;
		}



		#endregion Direct Edit Method

		#region DownloadClicked Method
		/// <summary>
		/// This method handles Download functionality.
		/// This method is an event handler for DocButtons.Download_Click
		/// </summary>
		public static bool DownloadClicked(DocumentEntity[] documents)
		{
			PfxDocumentServices objService = UserSessionManager.CurrentInstance.DocService;


			MetadataEntity metadata = null;
			MetadataEntity localMetadata = null;
			string errMsg = string.Empty;
			//After calling a function where cursor changes happen, reset the cursor, 
			// even if you changed it manually, in order to avoid infinite hourglasses
			try
			{
				// The wait cursor is set once for the whole batch. The finally block restores the
				// default cursor even when an exception escapes the loop.
				Cursor.Current = Cursors.WaitCursor;

				foreach (DocumentEntity document in documents)
				{
					try
					{
						// The metadata read here is replaced by the out value of DownloadDocument
						// on the next line. It is the local metadata read afterwards that gets
						// stamped.
						metadata = UserSessionManager.CurrentInstance.DocService.GetMetadata(document.OfficeId, document.DocumentGuid);
						UserSessionManager.CurrentInstance.DocService.DownloadDocument(document.OfficeId, document.DocumentGuid , out metadata);
						// After the download, the local metadata record is read back, given the
						// current local time as LastDownloaded, and written back by reference.
						localMetadata = UserSessionManager.CurrentInstance.DocService.GetMetadataLocal(document.OfficeId, document.DocumentGuid);
						localMetadata.LastDownloaded = System.DateTime.Now;
						UserSessionManager.CurrentInstance.DocService.UpdateMetadataLocal(ref localMetadata);
					}
					catch (ApplicationException ex) 
					{
						errMsg +="\n\t- " + document.DisplayName;
						errMsg +="\n" + ex.Message + "\n";
						LogFunctions.WriteLog(ex, false);
					}
					catch (Exception er)
					{
						errMsg +="\n\t- " + document.DisplayName;
						LogFunctions.WriteLog(er, false);
					}
				}
				// One summary box ends the batch: the list of failures if there were any,
				// otherwise a success note pluralised by array length. One document gives
				// "Document downloaded successfully." and three give "Documents downloaded
				// successfully."; an empty array also gets the singular success note.
				if (errMsg != string.Empty) 
				{
					MessageBox.Show("The following documents cannot be Downloaded:\n" + errMsg, "Download", MessageBoxButtons.OK, MessageBoxIcon.Error);		
				}
				else 
				{
					MessageBox.Show("Document" + (documents.Length > 1 ? "s":"") + " downloaded successfully.", "Download", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			catch (Exception er)
			{
				LogFunctions.WriteLog(er);
			}
			finally 
			{
				System.Windows.Forms.Cursor.Current = Cursors.Default;
			}

			return true;
		}
		#endregion DownloadClicked Method

		#region LockClicked Method
		/// <summary>
		/// This method handles Lock functionality.
		/// This method is an event handler for Contextmenus.TN_Lock_Click
		/// </summary>
		public static bool LockClicked(DocumentEntity[] documents)
		{
			PfxDocumentServices objService = UserSessionManager.CurrentInstance.DocService;
			string errmsg = "";
			DialogResult dlgResult;
			int iOfficeId;
			MetadataEntity metadata;

			try
			{
				// This prompt uses Yes and No buttons rather than OK and Cancel, so the test below
				// checks for Yes.
				if (documents.Length > 1)
				{
					dlgResult = MessageBox.Show("Are you sure you want to Lock these documents?", "Lock", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				}
				else
				{
					dlgResult = MessageBox.Show("Are you sure you want to Lock the document?", "Lock", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				}

				if (dlgResult == DialogResult.Yes)
				{
					foreach (DocumentEntity doc in documents)
					{
						// The office id is kept across CreateDocumentEntity as in
						// CancelCheckoutClicked.
						iOfficeId = doc.OfficeId;
						// The try covers the whole loop, so the first document that fails to lock
						// ends the batch. Earlier documents stay locked, and later ones are not
						// attempted.
						metadata = UserSessionManager.CurrentInstance.DocService.Lock(doc.OfficeId, doc.DocumentGuid, string.Empty);
						// Uses the same rounding up to kilobytes as CancelCheckoutClicked; for
						// example, 2049 gives 2.0009, which rounds up to 3.
						metadata.Size = (Convert.ToInt32(Math.Ceiling(metadata.Size / 1024.0)));
						CreateDocumentEntity(metadata, doc);
						doc.OfficeId = iOfficeId;
					}
					if (errmsg != string.Empty)
					{
						MessageBox.Show("The following documents cannot be Locked:\n" + errmsg, "Lock", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			catch (System.Runtime.InteropServices.COMException exError)
			{
				// Each exception type logs the same Lock permission text with the original
				// exception inside, and the method still returns true.
				Exception newError = new Exception("You do not have the proper permissions to complete this task.  Please check the following permission: Lock", exError);
				LogFunctions.WriteLog(newError, true);
			}
			catch (ApplicationException exError)
			{
				Exception newError = new Exception("You do not have the proper permissions to complete this task.  Please check the following permission: Lock", exError);
				LogFunctions.WriteLog(newError, true);
			}
			catch (Exception er)
			{
				Exception newError = new Exception("You do not have the proper permissions to complete this task.  Please check the following permission: Lock", er);
				LogFunctions.WriteLog(newError, true);
			}
			return true;
		}
		#endregion LockClicked Method
		
		#region Temporary Document/s Purge Method.
		/// <summary>
		/// Deletes any temporary files that were opened using the Open method.
		/// </summary>
		public static void PurgeTempFiles() 
		{
			// Two lists are purged: the one in DocUserSettings, which is saved afterwards, and the
			// one held by UserSettingsMonitor.
			if(UserSessionManager.CurrentInstance.DocUserSettings.TempFilesToDelete != null && UserSessionManager.CurrentInstance.DocUserSettings.TempFilesToDelete.Count > 0) 
			{
				// The entries are copied to an array first, because the loop removes items from
				// the collection and a collection cannot be changed while it is being enumerated.
				string[] strStrings = new string[UserSessionManager.CurrentInstance.DocUserSettings.TempFilesToDelete.Count];
				UserSessionManager.CurrentInstance.DocUserSettings.TempFilesToDelete.CopyTo(strStrings, 0);
				for(int i = 0; i < strStrings.Length; i++) 
				{
					if(File.Exists(strStrings[i]))
					{
						// If a file cannot be deleted, for example because it is still open, the
						// whole method returns. The settings are then not saved, so removals made
						// so far are not persisted, and the UserSettingsMonitor list is not
						// processed.
						try
						{
							// Attributes are reset to Normal first so that a read-only file can be
							// deleted.
							File.SetAttributes(strStrings[i],FileAttributes.Normal);
							File.Delete(strStrings[i]);
							// An entry leaves the list only after its file is gone. An entry whose
							// file no longer exists is dropped without a delete.
							UserSessionManager.CurrentInstance.DocUserSettings.TempFilesToDelete.Remove(strStrings[i]);
						}
						catch
						{return;}
					}
					else
					{
						UserSessionManager.CurrentInstance.DocUserSettings.TempFilesToDelete.Remove(strStrings[i]);
					}
				}
				// Save runs once, after every entry of the first list has been handled.
				UserSessionManager.CurrentInstance.DocUserSettings.Save();
			}

			// The second list is handled the same way, except that a failed delete only ends this
			// loop and nothing is saved for this list here.
			if(UserSettingsMonitor.TempFilesToDelete != null && UserSettingsMonitor.TempFilesToDelete.Count > 0) 
			{
				string[] strStrings = new string[UserSettingsMonitor.TempFilesToDelete.Count];
				UserSettingsMonitor.TempFilesToDelete.CopyTo(strStrings, 0);
				for(int i = 0; i < strStrings.Length; i++) 
				{
					if(File.Exists(strStrings[i]))
					{
						try
						{
							File.SetAttributes(strStrings[i],FileAttributes.Normal);
							File.Delete(strStrings[i]);
							UserSettingsMonitor.TempFilesToDelete.Remove(strStrings[i]);
						}
						catch
						{break;}
					}
					else
					{
						UserSettingsMonitor.TempFilesToDelete.Remove(strStrings[i]);
					}
				}
			}
		}
		#endregion Temporary Files Purge Method.

		#region OpenViewOnlyClicked Methods

		/// <summary>
		/// User has opened a view only file.
		/// Launches an instance of the appropraite local exewith the view only file.
		/// records the file in the user settings so that it can be cleaned on sync or initialimage
		/// </summary>
		/// <param name="selectedDocuments"></param>
		/// <returns></returns>
		public static bool OpenViewOnly(DocumentEntity[] selectedDocuments)
		{
			// When the settings already hold a list, strTempFiles becomes that same collection, so
			// each path added below goes straight into the settings list. The assignment at the
			// end matters only when the settings list was null.
			StringCollection strTempFiles = new StringCollection();

			if(UserSessionManager.CurrentInstance.DocUserSettings.TempFilesToDelete != null) 
			{
				 strTempFiles = UserSessionManager.CurrentInstance.DocUserSettings.TempFilesToDelete;
			}
		
			for(int i = 0; i < selectedDocuments.Length; i++) 
			{
				//download document
				try
				{
					// A download failure logs the permission text and returns true at once.
					// Documents earlier in the array have already been copied and opened, but
					// their temp paths are not saved to the settings by this call.
					UserSessionManager.CurrentInstance.DocService.Download(selectedDocuments[i].OfficeId, selectedDocuments[i].DocumentGuid.ToString());
				}
				catch (System.Runtime.InteropServices.COMException exError)
				{
					Exception newError = new Exception("You do not have the proper permissions to complete this task.  Please check the following permission: Document Download", exError);
					LogFunctions.WriteLog(newError, true);
					return true;
				}
				catch (ApplicationException exError)
				{
					Exception newError = new Exception("You do not have the proper permissions to complete this task.  Please check the following permission: Document Download", exError);
					LogFunctions.WriteLog(newError, true);
					return true;
				}
				catch (Exception er)
				{
					Exception newError = new Exception("You do not have the proper permissions to complete this task.  Please check the following permission: Document Download", er);
					LogFunctions.WriteLog(newError, true);
					return true;
				}
				//copy file from knowing is download directory to unknown temp directory
				FileInfo fiThisDoc = new FileInfo(GeneralFunctions.GetDocumentLocation(UserSessionManager.CurrentInstance.DocService.ConnectionStatus, selectedDocuments[i].DocumentGuid.ToString(), selectedDocuments[i].DisplayName, selectedDocuments[i].Status, selectedDocuments[i].State, UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId));
				// Swapping that folder segment for Download gives the copy that the download step
				// is read from. For example, ...\CheckOut\{guid}\plan.xlsx becomes
				// ...\Download\{guid}\plan.xlsx. The match needs both backslashes and is
				// case-sensitive.
				FileInfo fiDownload = new FileInfo(fiThisDoc.FullName.Replace("\\CheckIn\\","\\Download\\").Replace("\\CheckOut\\","\\Download\\"));
				// The temp path is the user's Personal folder, then UserSettingsFolder, the user
				// id, UserTempFolder and the file name. Only the file name is kept from the
				// download path, so two documents with the same name share one temp path and the
				// later copy replaces the earlier one.
				string tmpDestPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + System.IO.Path.DirectorySeparatorChar + UserSessionManager.CurrentInstance.DocUserSettings.UserSettingsFolder + System.IO.Path.DirectorySeparatorChar + UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId + System.IO.Path.DirectorySeparatorChar + UserSessionManager.CurrentInstance.DocUserSettings.UserTempFolder + System.IO.Path.DirectorySeparatorChar
					+ fiDownload.Name;
				FileInfo fiTempFile = new FileInfo(tmpDestPath);
				DirectoryInfo diTempRoot = new DirectoryInfo(System.IO.Path.GetDirectoryName(tmpDestPath));
				// The temp folder is created on first use.
				if(!diTempRoot.Exists)
				{
					diTempRoot.Create();
				}
				try
				{
					// A leftover copy from an earlier open is cleared first, with its attributes
					// reset so a read-only copy can be deleted. If that fails, the error is logged
					// and the overwriting copy below is still attempted.
					if(fiTempFile.Exists)
					{
						fiTempFile.Attributes = FileAttributes.Normal;
						fiTempFile.Delete();
					}
				}
				catch(Exception er)
				{
					LogFunctions.WriteLog(er, true);
				}
				// Copy failures are not caught in this method, so they leave it before the temp
				// list is saved.
				fiDownload.CopyTo(tmpDestPath, true);

				//add temp filename to list of files to delete on next sync purge
				strTempFiles.Add(tmpDestPath);

				//attempt to remove local document metadata not really needed.  
				try
				{
					// Local metadata for the document is removed once its temp copy exists, and a
					// failure here is only logged.
					UserSessionManager.CurrentInstance.DocService.DeleteDocumentLocal(selectedDocuments[i].OfficeId, selectedDocuments[i].DocumentGuid, false);
				}
				catch(Exception er)
				{
					LogFunctions.WriteLog(er, false);
				}

				//launch docment
				try
				{
					// The temp copy is the file that is opened, not the one in the Download
					// folder. Open failures are logged and the loop continues.
					UserSessionManager.CurrentInstance.DocService.OpenDocument(tmpDestPath);
				}
				catch (Exception er)
				{
					LogFunctions.WriteLog(er, true);
				}

			}
			// The list, now holding this call's new paths, is stored and saved once after all
			// documents are done.
			UserSessionManager.CurrentInstance.DocUserSettings.TempFilesToDelete = strTempFiles;
			UserSessionManager.CurrentInstance.DocUserSettings.Save();
			return true;
		}

		#endregion OpenViewOnlyClicked Methodss

		#region QueueToTempForCopy Methods

		/// <summary>
		/// Downloads the selected documents and copies them to the user's temp folder.
		/// Records the temp files in the user settings so that they can be cleaned on sync or initialimage
		/// </summary>
		/// <param name="selectedDocuments"></param>
		/// <returns>The paths of the temp copies.</returns>
		public static string[] QueueToTempForCopy(DocumentEntity[] selectedDocuments)
		{
			// As in OpenViewOnly, an existing settings list is used directly rather than copied.
			StringCollection strTempFiles = new StringCollection();
			if(UserSessionManager.CurrentInstance.DocUserSettings.TempFilesToDelete != null) 
			{
				strTempFiles = UserSessionManager.CurrentInstance.DocUserSettings.TempFilesToDelete;
			}
		
			// There is one slot per selected document, in the same order. A slot stays null when
			// its document fails before its path is recorded.
			string[] strReturnPaths = new string[selectedDocuments.Length];
			for(int i = 0; i < selectedDocuments.Length; i++) 
			{
				try
				{
					//download document
					try
					{
						// A failed download is logged and the method carries on to the copy step.
						// That step then uses whatever file is already at the download path, or
						// throws into the handlers at the end of the loop body.
						UserSessionManager.CurrentInstance.DocService.Download(selectedDocuments[i].OfficeId, selectedDocuments[i].DocumentGuid.ToString());
					}
					catch (System.Runtime.InteropServices.COMException exError)
					{
						Exception newError = null;
						// The logged text depends on the connection: online it names the Document
						// Download permission, and offline it says drag and drop is not possible.
						if(UserSessionManager.CurrentInstance.DocService.ConnectionStatus == ConnectionStates.Online)
						{
							newError = new Exception("You do not have the proper permissions to complete this task.  Please check the following permission: Document Download", exError);
						}
						else
						{
							newError = new Exception("You cannot drag and drop a file while you are offline.", exError);
						}
						LogFunctions.WriteLog(newError, true);
					}
					catch (ApplicationException exError)
					{
						Exception newError = null;
						if(UserSessionManager.CurrentInstance.DocService.ConnectionStatus == ConnectionStates.Online)
						{
							newError = new Exception("You do not have the proper permissions to complete this task.  Please check the following permission: Document Download", exError);
						}
						else
						{
							newError = new Exception("You cannot drag and drop a file while you are offline.", exError);
						}
						LogFunctions.WriteLog(newError, true);
					}
					catch (Exception er)
					{
						Exception newError = null;
						if(UserSessionManager.CurrentInstance.DocService.ConnectionStatus == ConnectionStates.Online)
						{
							newError = new Exception("You do not have the proper permissions to complete this task.  Please check the following permission: Document Download", er);
						}
						else
						{
							newError = new Exception("You cannot drag and drop a file while you are offline.", er);
						}
						LogFunctions.WriteLog(newError, true);
					}
					//copy file from knowing is download directory to unknown temp directory
					FileInfo fiThisDoc = new FileInfo(GeneralFunctions.GetDocumentLocation(UserSessionManager.CurrentInstance.DocService.ConnectionStatus, selectedDocuments[i].DocumentGuid.ToString(), selectedDocuments[i].DisplayName, selectedDocuments[i].Status, selectedDocuments[i].State, UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId));
					// Performs the same swap of the CheckIn or CheckOut folder for Download as in
					// OpenViewOnly.
					FileInfo fiDownload = new FileInfo(fiThisDoc.FullName.Replace("\\CheckIn\\","\\Download\\").Replace("\\CheckOut\\","\\Download\\"));
					// Uses the same temp path layout as OpenViewOnly, so documents with the same
					// name share one temp file.
					string tmpDestPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + System.IO.Path.DirectorySeparatorChar + UserSessionManager.CurrentInstance.DocUserSettings.UserSettingsFolder + System.IO.Path.DirectorySeparatorChar + UserSessionManager.CurrentInstance.DocService.CurrentUser.UserId + System.IO.Path.DirectorySeparatorChar + UserSessionManager.CurrentInstance.DocUserSettings.UserTempFolder + System.IO.Path.DirectorySeparatorChar
						+ fiDownload.Name;
					FileInfo fiTempFile = new FileInfo(tmpDestPath);
					DirectoryInfo diTempRoot = new DirectoryInfo(System.IO.Path.GetDirectoryName(tmpDestPath));
					if(!diTempRoot.Exists)
					{
						diTempRoot.Create();
					}
					try
					{
						// Clears an old temp copy in the same way, logging on failure.
						if(fiTempFile.Exists)
						{
							fiTempFile.Attributes = FileAttributes.Normal;
							fiTempFile.Delete();
						}
					}
					catch(Exception er)
					{
						LogFunctions.WriteLog(er, true);
					}
					// The slot is filled before the copy runs, so a copy that throws still leaves
					// its path in the returned array.
					strReturnPaths[i] = fiTempFile.FullName;
					fiDownload.CopyTo(tmpDestPath, true);

					//add temp filename to list of files to delete on next sync purge
					UserSessionManager.CurrentInstance.DocUserSettings.TempFilesToDelete.Add(tmpDestPath);
					// Saving after each document keeps the paths of earlier temp copies recorded
					// even if a later document fails.
					UserSessionManager.CurrentInstance.DocUserSettings.Save();

					// Checked-out documents keep their local metadata; for every other status it
					// is removed.
					if(selectedDocuments[i].Status != DocumentStatus.CheckedOut)
					{
						//remove local document metadata not really needed.  
						UserSessionManager.CurrentInstance.DocService.DeleteDocumentLocal(selectedDocuments[i].OfficeId, selectedDocuments[i].DocumentGuid, false);
					}
				}
				catch (ApplicationException ex)
				{
					// Failures in the loop body are logged and the next document is tried.
					LogFunctions.WriteLog(ex, false);
				}
				catch (Exception er)
				{
					LogFunctions.WriteLog(er, false);
				}
			}//end of for
			// Stores the list and saves again after the loop, then returns the paths, which may
			// hold nulls for documents that failed early.
			UserSessionManager.CurrentInstance.DocUserSettings.TempFilesToDelete = strTempFiles;
			UserSessionManager.CurrentInstance.DocUserSettings.Save();
			return strReturnPaths;
		}

		#endregion QueueToTempMethods

		#region PublishClicked Method
		/// <summary>
		/// This method handles Publish functionality.
		/// </summary>
		/// <param name="documents">Array of the selected document objects</param>
		public static bool PublishClicked(DocumentEntity[] documents)
		{
			PfxDocumentServices objService = UserSessionManager.CurrentInstance.DocService;
			// The DocumentPublish dialog gets the whole selection and does the publishing. This
			// method only shows it modally and returns true whatever the result.
			DocumentPublish frmdpPublish = new DocumentPublish(documents);
			if (frmdpPublish.ShowDialog() == DialogResult.OK)
			{
				frmdpPublish.Dispose();
			}
			return true;
		}
		#endregion PublishClicked Method

		#region RenameClicked method
		/// <summary>
		/// Renames the document
		/// </summary>
		public static bool RenameClicked(DocumentEntity document)
		{
			PfxDocumentServices objService = UserSessionManager.CurrentInstance.DocService;
			DocumentRename docRename = new DocumentRename(document);
			// On OK, the display name that the dialog holds in its Metadata is copied onto the
			// entity. The dialog is disposed whether or not the rename was confirmed.
			if (docRename.ShowDialog() == DialogResult.OK)
			{
				document.DisplayName = docRename.Metadata.DisplayName;
			}
			docRename.Dispose();
			return true;
		}
		#endregion RenameClicked method

		#region SyncDocAddCallbackHandler Method
		/// <summary>
		/// Reports the result of a document check in.
		/// </summary>
		/// <param name="module">The module that raised the check in.</param>
		/// <param name="documentName">The name of the document.</param>
		/// <param name="message">The message of the operation.</param>
		/// <param name="success">Whether the check in succeeded.</param>
		public static void SyncDocAddCallbackHandler(SyncDocumentModule module, string documentName, string message, bool success)
		{
			PfxDocumentServices objService = UserSessionManager.CurrentInstance.DocService;
			// A module equal to the default value of SyncDocumentModule shows nothing. Any other
			// module gets a success or failure box chosen by success alone.
			if (module != default(SyncDocumentModule))
			{
				if (success)
				{
					MessageBox.Show("Document Checked In successfully.", "Document Check In", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				MessageBox.Show("Document Checked In failed.", "Document Check In", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion SyncDocAddCallbackHandler Method

		#region UnlockClicked Method
		/// <summary>
		/// This method handles Unlock functionality.
		/// </summary>
		public static bool UnlockClicked(DocumentEntity[] documents)
		{
			PfxDocumentServices objService = UserSessionManager.CurrentInstance.DocService;

			string errmsg = string.Empty;
			try
			{
				DialogResult dlgResult;
				// Uses a Yes and No prompt, as in LockClicked.
				if (documents.Length > 1)
				{
					dlgResult = MessageBox.Show("Are you sure you want to Unlock these documents?", "Unlock", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				}
				else
				{
					dlgResult = MessageBox.Show("Are you sure you want to Unlock the document?", "Unlock", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				}

				if (dlgResult == DialogResult.Yes)
				{
					// The try covers the whole loop, so the first failed unlock ends the batch.
					// Earlier documents stay unlocked, and later ones are left untouched.
					try
					{
						int iOfficeId;
						MetadataEntity metadata;

						foreach (DocumentEntity doc in documents)
						{
							// The office id is preserved around CreateDocumentEntity and the size
							// is rounded up to kilobytes, as in LockClicked.
							iOfficeId = doc.OfficeId;
							metadata = UserSessionManager.CurrentInstance.DocService.Unlock(doc.OfficeId, doc.DocumentGuid, string.Empty);
							metadata.Size = (Convert.ToInt32(Math.Ceiling(metadata.Size / 1024.0)));
							CreateDocumentEntity(metadata, doc);
							doc.OfficeId = iOfficeId;
						}
					}
					catch (System.Runtime.InteropServices.COMException exError)
					{
						// Each exception type logs the same Unlock permission text, and the method
						// still returns true.
						Exception newError = new Exception("You do not have the proper permissions to complete this task.  Please check the following permission: Unlock", exError);
						LogFunctions.WriteLog(newError, true);
					}
					catch (ApplicationException exError)
					{
						Exception newError = new Exception("You do not have the proper permissions to complete this task.  Please check the following permission: Unlock", exError);
						LogFunctions.WriteLog(newError, true);
					}
					catch (Exception er)
					{
						Exception newError = new Exception("You do not have the proper permissions to complete this task.  Please check the following permission: Unlock", er);
						LogFunctions.WriteLog(newError, true);
					}
					if (errmsg != string.Empty)
					{
						MessageBox.Show("The following documents cannot be Unlocked:\n" + errmsg, "Unlock", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			catch (Exception ex)
			{
				// Only errors outside the confirmed batch, such as a null array, reach this
				// handler.
				LogFunctions.WriteLog(ex);
			}
			return true;
		}
		#endregion UnlockClicked Method

		#region ShowMetaDataClicked Method

		/// <summary>
		/// This method handles Profile functionality.
		/// </summary>
		public static bool ShowDocumentMetaData(int FolderFilter, DocumentEntity[] documents)
		{
			PfxDocumentServices objService = UserSessionManager.CurrentInstance.DocService;

			string selectedTab = string.Empty;

			foreach (DocumentEntity tempDoc in documents)
			{
				// The full metadata is fetched outside the try, so a failed fetch leaves the
				// method and skips the remaining documents.
				MetadataEntity metadata = UserSessionManager.CurrentInstance.DocService.GetMetadata(tempDoc.OfficeId, tempDoc.DocumentGuid, true);

				try 
				{
					// One modal properties dialog opens per selected document, each after the
					// previous one closes.
					DocumentProperties frmDocPro = new DocumentProperties(metadata);
					if (frmDocPro.ShowDialog() == DialogResult.OK)
					{
						frmDocPro.Dispose();
					}
				}
				catch(Exception ex) 
				{
					// If a dialog fails, the cursor is reset to the default and the error is
					// logged before the next document.
					Cursor.Current = Cursors.Default;
					LogFunctions.WriteLog(ex);
				}
			}
			return true;
		}
		#endregion ShowMetaDataClicked Method

		#region Office URL
		/// <summary>
		/// Method GetDocumentUrl
		/// </summary>
		/// <param name="officeId"></param>
		/// <returns></returns>
		public string GetDocumentUrl(int officeId)
		{
			//Read the organization
			XmlDocument orgs = this.ReadXmlDocument();

			// The organizations file is read again on every call. Its elements are in a namespace,
			// so the query needs a prefix bound to it; pfxns is only the local name for that
			// namespace.
			XmlNamespaceManager nsmgr = new XmlNamespaceManager(orgs.NameTable); 
			nsmgr.AddNamespace("pfxns", "http://profxdocument/schemas/Organizations.xsd"); 

			// The office id is compared as a number. Office 7 gives
			// //pfxns:Accounts/pfxns:Account/pfxns:Office[ @OfficeId = 7 ], which matches
			// OfficeId="7" or "07", and only the first match is used.
			string xPath = string.Format("//pfxns:Accounts/pfxns:Account/pfxns:Office[ @OfficeId = {0} ]", officeId );
			XmlNode node = orgs.SelectSingleNode(xPath, nsmgr);
			// An unknown office raises an ApplicationException naming the id.
			if (null == node)
			{
				throw new ApplicationException("Office not found. OfficeId :[" + officeId + "]");
			}

			// An empty DocumentUrl also raises an ApplicationException. An Office element with no
			// DocumentUrl attribute at all makes the indexer return null, so the InnerText access
			// throws a NullReferenceException instead.
			if (string.Empty == node.Attributes["DocumentUrl"].InnerText)
			{
				throw new ApplicationException("OfficeUrl is empty. OfficeId :[" + officeId + "]");
			}
			return node.Attributes["DocumentUrl"].InnerText;
		}
		
		/// <summary>
		/// Method ReadXMLDocument
		/// </summary>
		/// <returns></returns>
		private XmlDocument ReadXmlDocument()
		{
			XmlDocument doc = new XmlDocument();
			// With no resolver, loading the file does not fetch external resources such as a DTD.
			doc.XmlResolver = null;
			// Loads from the path in PfxDocumentServices.UserOrganizationXML. A missing or
			// malformed file throws to the caller of GetDocumentUrl.
			doc.Load(PfxDocumentServices.UserOrganizationXML);
			return doc;
		}
		#endregion Office URL

		#region String Conversion Methods
		/// <summary>
		/// Method ConvertCabinetToTable
		/// </summary>
		/// <param name="cabinetDataList"></param>
		/// <returns></returns>
		public static DataTable ConvertCabinetToTable(CabinetsEntityList cabinetDataList)
		{
			DataTable cabinetTable = null;
			try
			{
				// The column names match the fields copied below. CabinetCode is typed Int32 here
				// but String in the cabinet folder table.
				cabinetTable = new DataTable("Cabinet");

				cabinetTable.Columns.Add("CabinetCode", System.Type.GetType("System.Int32"));
				cabinetTable.Columns.Add("CabinetName", System.Type.GetType("System.String"));
				cabinetTable.Columns.Add("CabinetArea", System.Type.GetType("System.String"));

				DataRow newCabinet; 
				// Adds one row per cabinet, in list order.
				for(int index=0; index < cabinetDataList.Count; index++)
				{   
					newCabinet = cabinetTable.NewRow();                 
					newCabinet["CabinetCode"] = cabinetDataList[index].CabinetCode;
					newCabinet["CabinetName"] = cabinetDataList[index].CabinetName;
					newCabinet["CabinetArea"] = cabinetDataList[index].PublishArea;
					cabinetTable.Rows.Add(newCabinet);    
				}
			}
			catch(Exception ex)
			{
				// A failure is logged and the table built so far is returned. A null list, for
				// instance, gives a table with its three columns and no rows.
				LogFunctions.WriteLog(ex);
			}
			return cabinetTable;
		}

		/// <summary>
		/// Method ConvertClasstoTable
		/// </summary>
		/// <param name="classList"></param>
		/// <returns></returns>
		public static DataTable ConvertClasstoTable(ClassEntityList classList)
		{
			DataTable classTable = null;
			try
			{
				classTable = new DataTable("Class");
				// All three columns are strings, since RetentionPeriod may hold the word
				// "Permanent".
				classTable.Columns.Add("ClassCode", System.Type.GetType("System.String"));
				classTable.Columns.Add("ClassName", System.Type.GetType("System.String"));
				classTable.Columns.Add("RetentionPeriod", System.Type.GetType("System.String"));
				
				DataRow newClass; 
				for(int index=0; index < classList.Count; index++)
				{   
					newClass = classTable.NewRow();                 
					newClass["ClassCode"] = classList[index].ClassCode;
					newClass["ClassName"] = classList[index].ClassName;
					// A retention period of 0 is shown as "Permanent", and any other value as its
					// number in text, so 7 becomes "7".
					if (classList[index].RetentionPeriod == 0)
						newClass["RetentionPeriod"] = "Permanent";
					else
						newClass["RetentionPeriod"] = classList[index].RetentionPeriod.ToString();
					classTable.Rows.Add(newClass);    
				}
			}
			catch(Exception ex)
			{
				// As with cabinets, a failure returns the rows added so far.
				LogFunctions.WriteLog(ex);
			}
			return classTable;
		}

		/// <summary>
		/// Method ConvertSubclasstoTable
		/// </summary>
		/// <param name="classList"></param>
		/// <returns></returns>
		public static DataTable ConvertSubclasstoTable(ClassEntityList classList)
		{
			DataTable subClassTable = null;
			try
			{
				subClassTable = new DataTable("Subclass");
				subClassTable.Columns.Add("ClassCode", System.Type.GetType("System.String"));
				subClassTable.Columns.Add("SubclassUniqueId", System.Type.GetType("System.String"));
				subClassTable.Columns.Add("SubclassCode", System.Type.GetType("System.String"));
				subClassTable.Columns.Add("SubclassName", System.Type.GetType("System.String"));
				DataRow newSubClass; 
				// Flattens the class list into one row per subclass, each carrying its class code,
				// so a class with no subclasses adds no rows.
				for(int Index1 = 0; Index1 < classList.Count; Index1++)
				{   
					for (int Index=0; Index < classList[Index1].Subclasses.Count; Index++)
					{
						newSubClass = subClassTable.NewRow();  
						
						newSubClass["ClassCode"] = classList[Index1].ClassCode;
						// Adding string.Empty makes the first + a string join. If the codes are
						// numbers, class 3 and subclass 12 give "312" rather than a sum.
						newSubClass["SubclassUniqueId"] = classList[Index1].ClassCode + string.Empty + classList[Index1].Subclasses[Index].SubclassCode;
						newSubClass["SubclassCode"] = classList[Index1].Subclasses[Index].SubclassCode;
						newSubClass["SubclassName"] = classList[Index1].Subclasses[Index].SubclassName;
						subClassTable.Rows.Add(newSubClass);
					}
				}
			}
			catch(Exception ex)
			{
				LogFunctions.WriteLog(ex);
			}
			return subClassTable;
		}

		/// <summary>
		/// Method ConvertCabinetFolderToTable
		/// </summary>
		/// <param name="cabinetDataList"></param>
		/// <returns></returns>
		public static DataTable ConvertCabinetFolderToTable(CabinetsEntityList cabinetDataList)
		{
			DataTable cabinetFolderTable = null;
			try
			{
				cabinetFolderTable = new DataTable("CabinetFolders");

				cabinetFolderTable.Columns.Add("CabinetCode", System.Type.GetType("System.String"));
				cabinetFolderTable.Columns.Add("FolderUniqueId", System.Type.GetType("System.String"));
				cabinetFolderTable.Columns.Add("FolderCode", System.Type.GetType("System.String"));
				cabinetFolderTable.Columns.Add("FolderName", System.Type.GetType("System.String"));


				DataRow newFolder; 
				// Flattens cabinets the same way: one row per folder, keyed by the cabinet code
				// joined to the folder code as text.
				for(int Index1 = 0; Index1 < cabinetDataList.Count; Index1++)
				{   
					for (int Index=0; Index < cabinetDataList[Index1].Folders.Count; Index++)
					{
						newFolder = cabinetFolderTable.NewRow();  
						
						newFolder["CabinetCode"] = cabinetDataList[Index1].CabinetCode;
						// As with subclasses, cabinet 4 and folder 20 give "420".
						newFolder["FolderUniqueId"] = cabinetDataList[Index1].CabinetCode + string.Empty + cabinetDataList[Index1].Folders[Index].FolderCode;
						newFolder["FolderCode"] = cabinetDataList[Index1].Folders[Index].FolderCode;
						newFolder["FolderName"] = cabinetDataList[Index1].Folders[Index].FolderName;
						cabinetFolderTable.Rows.Add(newFolder);
					}
				}
			}
			catch(Exception ex)
			{
				LogFunctions.WriteLog(ex);
			}
			return cabinetFolderTable;
		}

		/// <summary>
		/// Method: ConvertProjecttoTable
		/// Converts a client's project entity list into a data table for binding
		/// </summary>
		/// <param name="projectEntityList"></param>
		/// <returns></returns>
		public static DataTable ConvertProjecttoTable(ProjectEntityList projectEntityList)
		{
			DataTable projTable = null;
			try
			{
				//    ProjectId, ProjectGuid, ProjectName, BudgetEndDate
				projTable = new DataTable("Project");

				projTable.Columns.Add("ProjectId", System.Type.GetType("System.String"));
				projTable.Columns.Add("ProjectGuid", System.Type.GetType("System.String"));
				projTable.Columns.Add("ProjectName", System.Type.GetType("System.String"));
				projTable.Columns.Add("BudgetEndDate", System.Type.GetType("System.String"));

				// Insert a blank row into the table
				DataRow newProj;
				// The table starts with a blank row whose guid is Guid.Empty, so it holds one row
				// more than the list.
				newProj = projTable.NewRow();                 
				newProj["ProjectId"] = string.Empty;
				// Guids are stored in upper case here and in every project row, so lookups by guid
				// text need upper case too.
				newProj["ProjectGuid"] = Guid.Empty.ToString().ToUpper();
				newProj["ProjectName"] = string.Empty;
				newProj["BudgetEndDate"] = string.Empty;
				projTable.Rows.Add(newProj);    

				for(int index=0; index < projectEntityList.Count; index++)
				{   
					newProj = projTable.NewRow();                 
					newProj["ProjectId"] = projectEntityList[index].ProjectId;
					newProj["ProjectGuid"] = projectEntityList[index].ProjectGuid.ToString().ToUpper();
					newProj["ProjectName"] = projectEntityList[index].ProjectName;
					// DateTime.MinValue marks a missing budget end date and becomes an empty cell.
					// Other dates use the short date pattern of the current culture.
					if(projectEntityList[index].BudgetEndDate == System.DateTime.MinValue)
					{
						newProj["BudgetEndDate"] = string.Empty;
					}
					else
					{
						newProj["BudgetEndDate"] = projectEntityList[index].BudgetEndDate.ToString("d");
					}
					projTable.Rows.Add(newProj);    
				}
			}
			catch(Exception ex)
			{
				// A failure is logged and the rows built so far are returned, including the blank
				// first row.
				LogFunctions.WriteLog(ex);
			}
			return projTable;
		}
		#endregion String Conversion Methods

		#region ReadWriteFileStream Methods
		/// <summary>
		/// Method ReadFile
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		internal byte[] ReadFile(string fileName)
		{
			// FileShare.Read lets other readers keep the file open. The buffer is sized from the
			// stream length, and one Read call fills it.
			FileStream objFileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
			byte[] dataBytes = new byte[objFileStream.Length];
			objFileStream.Read(dataBytes, 0, dataBytes.Length); 
			objFileStream.Close();
			return  dataBytes;
		}

		/// <summary>
		/// This method writes the binary data to the local file.
		/// </summary>
		/// <param name="data">Array that holds the binary data</param>
		/// <param name="fileName">Path of the file.</param>
		internal void WriteFile(byte[] data, string fileName) 
		{
			// Any existing file is deleted first; File.Delete does not complain when the file is
			// absent.
			File.Delete(fileName);
			// The data length also serves as the stream's buffer size.
			FileStream objStream = File.Create(fileName, data.Length);
			objStream.Write(data, 0, data.Length);
			objStream.Close();
			objStream = null;
		}

		/// <summary>
		/// Method GetFileSize
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		internal int GetFileSize(string fileName) 
		{      
			FileInfo objFile = new FileInfo(fileName);
			// Convert.ToInt32 throws an OverflowException for files larger than 2,147,483,647
			// bytes.
			return Convert.ToInt32(objFile.Length);
		}

		/// <summary>
		/// This method will return the date a document will expire based upon the 
		/// retention period of the linked subclass and the year the document was uploaded
		/// or is currently being uploaded. 
		/// </summary>
		/// <param name="year">The year that the document is being uploaded.</param>
		/// <param name="retentionPeriod">The retention period of the linked subclass * 
		///  note: a value of 0 indicates that the document is permanent.</param>
		/// <returns>The currect expiration date for the document.</returns>
		public static DateTime CalculateExpirationDate(DateTime projectBudgetDate, int year, int retentionPeriod, bool permChecked)
		{
			DateTime expirationDate;
		
			// With permChecked set, neither the budget date nor the year is looked at.
			if(!permChecked)
			{
				//if the project budget is == the minValue then we need to use the year
				if(projectBudgetDate == DateTime.MinValue)
				{
					DateTime now = DateTime.Now;
					// A year of 0 stands for the current year.
					year = year == 0 ? now.Year : year ;
					// The current time, cut to whole seconds, is moved by (year + retentionPeriod
					// - now.Year) years, which lands on today's month, day and time in year +
					// retentionPeriod. With year equal to the current year and a retention of 7,
					// the result is the same moment seven years ahead; a 29 February start falls
					// back to 28 February in a non-leap target year.
					expirationDate = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second).AddYears(year + retentionPeriod - now.Year);
				}
				else
				{
					// With a budget date, the retention years are added to that date, time of day
					// included, and a retention of 0 returns the budget date unchanged.
					expirationDate = projectBudgetDate.AddYears(retentionPeriod);
				}
			
			}
			else
			{
				//if the budget date has been marked as permanent we need to save it to the server
				//with a datetime.minvalue
				expirationDate = DateTime.MinValue;
			}
			//return the expirationDate
			return expirationDate;
		}


		/// <summary>
		/// This method will return the date a document will expire based upon the 
        /// retention period of the linked subclass and the year the document was uploaded
        /// or is currently being uploaded.
		/// </summary>
		/// <param name="year">The year that the document is being uploaded.</param>
		/// <param name="retentionPeriod">The retention period of the linked subclass *
		/// note: a value of 0 indicates that the document is permanent.</param>
		/// <returns>The currect expiration date for the document.</returns>
		internal static DateTime CalculateExpirationDate(DateTime projectBudgetDate, int year, int retentionPeriod)
		{
			DateTime expirationDate;
		
			//if the project budget is == the minValue then we need to use the year
			if(projectBudgetDate == DateTime.MinValue)
			{
				DateTime now = DateTime.Now;
				// Same calculation as the four-argument overload without the permanent flag: a
				// year of 0 means the current year.
				year = year == 0 ? now.Year : year ;
				// The result is today's date and time in year + retentionPeriod; for example, year
				// 0 and retention 3 give this moment three years on.
				expirationDate = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second).AddYears(year + retentionPeriod - now.Year);
			}
			else
			{
				// A budget date is moved forward by the retention years as it stands, time of day
				// included.
				expirationDate = projectBudgetDate.AddYears(retentionPeriod);
			}
			
			//return the expirationDate
			return expirationDate;
		}


		#endregion ReadWriteFileStream Methods

		#region Document On Hand Methods

		/// <summary>
		/// Method RemoveMetadataFromCache
		/// This method removes the cached version of the metadata for the specified DocumentEntity
		/// </summary>
		/// <returns></returns>
		public static void RemoveMetadataFromCache(MetadataEntity metadata)
		{
		}
		#endregion

		#region Convert MetadataEntity/XmlNode Methods
		/// <summary>
		/// Method ConvertXmlToMetadataEntity
		/// </summary>
		/// <param name="metadataNode"></param>
		/// <returns></returns>
		public static MetadataEntity ConvertXmlToMetadataEntity(XmlNode metadataNode)
		{
			
			// Each query starts with //, which searches the whole document the node belongs to,
			// not just metadataNode, so pass a node from a document that holds one Metadata
			// element. A missing element throws a NullReferenceException, and bad text throws a
			// FormatException from the Parse calls. Dates are read with DateTime.Parse under the
			// current culture, so they match what ConvertMetadataEntityToXml wrote only under the
			// same culture. PublishArea "Read" becomes "1" and any other text "2"; enums are
			// parsed from their names.
			return new MetadataEntity()
			{
				AccountId = System.Int32.Parse(metadataNode.SelectSingleNode("//AccountId").InnerText),
				CabinetCode = System.Int32.Parse(metadataNode.SelectSingleNode("//CabinetCode").InnerText),
				CheckedoutDate = System.DateTime.Parse(metadataNode.SelectSingleNode("//CheckedoutDate").InnerText),
				CheckedoutUser = metadataNode.SelectSingleNode("//CheckedoutUser").InnerText,
				ClassCode = System.Int32.Parse(metadataNode.SelectSingleNode("//ClassCode").InnerText),
				ClassName = metadataNode.SelectSingleNode("//ClassName").InnerText,
				ClientGuid = new System.Guid(metadataNode.SelectSingleNode("//ClientGuid").InnerText),
				ClientId = metadataNode.SelectSingleNode("//ClientId").InnerText,
				ClientName = metadataNode.SelectSingleNode("//ClientName").InnerText,
				CreatedDate = System.DateTime.Parse(metadataNode.SelectSingleNode("//CreatedDate").InnerText),
				CreatedUser = metadataNode.SelectSingleNode("//CreatedUser").InnerText,
				Description = metadataNode.SelectSingleNode("//Description").InnerText,
				DirectoryCode = System.Int32.Parse(metadataNode.SelectSingleNode("//DirectoryCode").InnerText),
				DisplayName = metadataNode.SelectSingleNode("//DisplayName").InnerText,
				DocumentGuid = new System.Guid(metadataNode.SelectSingleNode("//DocumentGuid").InnerText),
				DocumentId = System.Int32.Parse(metadataNode.SelectSingleNode("//DocumentId").InnerText),
				DocumentPath = metadataNode.SelectSingleNode("//DocumentPath").InnerText,
				Emails = metadataNode.SelectSingleNode("//Emails").InnerText,
				ExpectedReturn = System.DateTime.Parse(metadataNode.SelectSingleNode("//ExpectedReturn").InnerText),
				ExpirationDate = System.DateTime.Parse(metadataNode.SelectSingleNode("//ExpirationDate").InnerText),
				FileName = metadataNode.SelectSingleNode("//FileName").InnerText,
				FirmName = metadataNode.SelectSingleNode("//FirmName").InnerText,
				FolderCode = System.Int32.Parse(metadataNode.SelectSingleNode("//FolderCode").InnerText),
				HasPortal = System.Boolean.Parse(metadataNode.SelectSingleNode("//HasPortal").InnerText),
				IsCaseware = System.Boolean.Parse(metadataNode.SelectSingleNode("//IsCaseware").InnerText),
				IsPublished = System.Boolean.Parse(metadataNode.SelectSingleNode("//IsPublished").InnerText),
				Keywords = metadataNode.SelectSingleNode("//Keywords").InnerText,
				LastDownloaded = System.DateTime.Parse(metadataNode.SelectSingleNode("//LastDownloaded").InnerText),
				LastModified = System.DateTime.Parse(metadataNode.SelectSingleNode("//LastModified").InnerText),
				ModifiedUser = metadataNode.SelectSingleNode("//ModifiedUser").InnerText,
				OfficeId = System.Int32.Parse(metadataNode.SelectSingleNode("//OfficeId").InnerText),
				OfficeName = metadataNode.SelectSingleNode("//OfficeName").InnerText,
				OrganizationCode = metadataNode.SelectSingleNode("//OrganizationCode").InnerText,
				OrganizationName = metadataNode.SelectSingleNode("//OrganizationName").InnerText,
				ProjectBudgetEndDate = System.DateTime.Parse(metadataNode.SelectSingleNode("//ProjectBudgetEndDate").InnerText),
				ProjectGuid = new System.Guid(metadataNode.SelectSingleNode("//ProjectGuid").InnerText),
				ProjectId = metadataNode.SelectSingleNode("//ProjectId").InnerText,
				ProjectName = metadataNode.SelectSingleNode("//ProjectName").InnerText,
				PublishArea = metadataNode.SelectSingleNode("//PublishArea").InnerText == "Read"? "1" : "2",
				PublishComments = metadataNode.SelectSingleNode("//PublishComments").InnerText,
				Size = System.Int32.Parse(metadataNode.SelectSingleNode("//Size").InnerText),
				Source = (DocumentSource)System.Enum.Parse(typeof(DocumentSource),metadataNode.SelectSingleNode("//Source").InnerText),
				SourceFileName = metadataNode.SelectSingleNode("//SourceFileName").InnerText,
				State = (DocumentState)System.Enum.Parse(typeof(DocumentState),metadataNode.SelectSingleNode("//State").InnerText),
				Status = (DocumentStatus)System.Enum.Parse(typeof(DocumentStatus),metadataNode.SelectSingleNode("//Status").InnerText),
				SubclassCode = System.Int32.Parse(metadataNode.SelectSingleNode("//SubclassCode").InnerText),
				SubclassName = metadataNode.SelectSingleNode("//SubclassName").InnerText,
				TaskApprovedByUserId = metadataNode.SelectSingleNode("//TaskApprovedByUserId").InnerText,
				TaskApprovedByUserKey = System.Int32.Parse(metadataNode.SelectSingleNode("//TaskApprovedByUserKey").InnerText),
				TaskAssignedToUserId = metadataNode.SelectSingleNode("//TaskAssignedToUserId").InnerText,
				TaskAssignedToUserKey = System.Int32.Parse(metadataNode.SelectSingleNode("//TaskAssignedToUserKey").InnerText),
				TaskStatusCode = System.Byte.Parse(metadataNode.SelectSingleNode("//TaskStatusCode").InnerText),
				TaskStatusName = metadataNode.SelectSingleNode("//TaskStatusName").InnerText,
				UploadFlag = System.Boolean.Parse(metadataNode.SelectSingleNode("//UploadFlag").InnerText),
				Version = System.Int16.Parse(metadataNode.SelectSingleNode("//Version").InnerText),
				Year = metadataNode.SelectSingleNode("//Year").InnerText
			};
		}
		
		/// <summary>
		/// Method ConvertMetadataEntityToXml
		/// </summary>
		/// <param name="metadata"></param>
		/// <returns></returns>
		public static void ConvertMetadataEntityToXml(MetadataEntity metadata, ref System.Xml.XmlDocument rootDoc)
		{
			// Every node is created from rootDoc, because a node can only be appended within the
			// document that created it. The Metadata element gets one child per property, named as
			// ConvertXmlToMetadataEntity expects.
			XmlNode metadataDoc = rootDoc.CreateNode(System.Xml.XmlNodeType.Element, "Metadata", null);

			System.Xml.XmlElement AccountId = rootDoc.CreateElement("AccountId");
			AccountId.InnerText = metadata.AccountId.ToString();
			metadataDoc.AppendChild(AccountId);

			System.Xml.XmlElement CabinetCode = rootDoc.CreateElement("CabinetCode");
			CabinetCode.InnerText = metadata.CabinetCode.ToString();
			metadataDoc.AppendChild(CabinetCode);

			System.Xml.XmlElement CheckedoutDate = rootDoc.CreateElement("CheckedoutDate");
			// Dates use DateTime.ToString with the current culture's default format, which
			// DateTime.Parse reads back under the same culture.
			CheckedoutDate.InnerText = metadata.CheckedoutDate.ToString();
			metadataDoc.AppendChild(CheckedoutDate);

			System.Xml.XmlElement CheckedoutUser = rootDoc.CreateElement("CheckedoutUser");
			// Null strings are written as empty text, so reading them back gives empty strings
			// rather than null.
			CheckedoutUser.InnerText = metadata.CheckedoutUser == null ? string.Empty : metadata.CheckedoutUser.ToString();
			metadataDoc.AppendChild(CheckedoutUser);

			System.Xml.XmlElement ClassCode = rootDoc.CreateElement("ClassCode");
			ClassCode.InnerText = metadata.ClassCode.ToString();
			metadataDoc.AppendChild(ClassCode);

			System.Xml.XmlElement ClassName = rootDoc.CreateElement("ClassName");
			ClassName.InnerText = metadata.ClassName == null ? string.Empty : metadata.ClassName.ToString();
			metadataDoc.AppendChild(ClassName);

			System.Xml.XmlElement ClientGuid = rootDoc.CreateElement("ClientGuid");
			ClientGuid.InnerText = metadata.ClientGuid.ToString();
			metadataDoc.AppendChild(ClientGuid);

			System.Xml.XmlElement ClientId = rootDoc.CreateElement("ClientId");
			ClientId.InnerText = metadata.ClientId == null ? string.Empty : metadata.ClientId.ToString();
			metadataDoc.AppendChild(ClientId);

			System.Xml.XmlElement ClientName = rootDoc.CreateElement("ClientName");
			ClientName.InnerText = metadata.ClientName == null ? string.Empty : metadata.ClientName.ToString();
			metadataDoc.AppendChild(ClientName);

			System.Xml.XmlElement CreatedDate = rootDoc.CreateElement("CreatedDate");
			CreatedDate.InnerText = metadata.CreatedDate.ToString();
			metadataDoc.AppendChild(CreatedDate);

			System.Xml.XmlElement CreatedUser = rootDoc.CreateElement("CreatedUser");
			CreatedUser.InnerText = metadata.CreatedUser == null ? string.Empty : metadata.CreatedUser.ToString();
			metadataDoc.AppendChild(CreatedUser);

			System.Xml.XmlElement Description = rootDoc.CreateElement("Description");
			Description.InnerText = metadata.Description == null ? string.Empty : metadata.Description.ToString();
			metadataDoc.AppendChild(Description);

			System.Xml.XmlElement DirectoryCode = rootDoc.CreateElement("DirectoryCode");
			DirectoryCode.InnerText = metadata.DirectoryCode.ToString();
			metadataDoc.AppendChild(DirectoryCode);

			System.Xml.XmlElement DisplayName = rootDoc.CreateElement("DisplayName");
			DisplayName.InnerText = metadata.DisplayName == null ? string.Empty : metadata.DisplayName.ToString();
			metadataDoc.AppendChild(DisplayName);

			System.Xml.XmlElement DocumentGuid = rootDoc.CreateElement("DocumentGuid");
			DocumentGuid.InnerText = metadata.DocumentGuid.ToString();
			metadataDoc.AppendChild(DocumentGuid);

			System.Xml.XmlElement DocumentId = rootDoc.CreateElement("DocumentId");
			DocumentId.InnerText = metadata.DocumentId.ToString();
			metadataDoc.AppendChild(DocumentId);

			System.Xml.XmlElement DocumentPath = rootDoc.CreateElement("DocumentPath");
			DocumentPath.InnerText = metadata.DocumentPath == null ? string.Empty : metadata.DocumentPath.ToString();
			metadataDoc.AppendChild(DocumentPath);

			System.Xml.XmlElement Emails = rootDoc.CreateElement("Emails");
			Emails.InnerText = metadata.Emails == null ? string.Empty : metadata.Emails.ToString();
			metadataDoc.AppendChild(Emails);

			System.Xml.XmlElement ExpectedReturn = rootDoc.CreateElement("ExpectedReturn");
			ExpectedReturn.InnerText = metadata.ExpectedReturn.ToString();
			metadataDoc.AppendChild(ExpectedReturn);

			System.Xml.XmlElement ExpirationDate = rootDoc.CreateElement("ExpirationDate");
			ExpirationDate.InnerText = metadata.ExpirationDate.ToString();
			metadataDoc.AppendChild(ExpirationDate);

			System.Xml.XmlElement FileName = rootDoc.CreateElement("FileName");
			FileName.InnerText = metadata.FileName == null ? string.Empty : metadata.FileName.ToString();
			metadataDoc.AppendChild(FileName);

			System.Xml.XmlElement FirmName = rootDoc.CreateElement("FirmName");
			FirmName.InnerText = metadata.FirmName == null ? string.Empty : metadata.FirmName.ToString();
			metadataDoc.AppendChild(FirmName);

			System.Xml.XmlElement FolderCode = rootDoc.CreateElement("FolderCode");
			FolderCode.InnerText = metadata.FolderCode.ToString();
			metadataDoc.AppendChild(FolderCode);

			System.Xml.XmlElement HasPortal = rootDoc.CreateElement("HasPortal");
			HasPortal.InnerText = metadata.HasPortal.ToString();
			metadataDoc.AppendChild(HasPortal);

			System.Xml.XmlElement IsCaseware = rootDoc.CreateElement("IsCaseware");
			IsCaseware.InnerText = metadata.IsCaseware.ToString();
			metadataDoc.AppendChild(IsCaseware);

			System.Xml.XmlElement IsPublished = rootDoc.CreateElement("IsPublished");
			IsPublished.InnerText = metadata.IsPublished.ToString();
			metadataDoc.AppendChild(IsPublished);

			System.Xml.XmlElement Keywords = rootDoc.CreateElement("Keywords");
			Keywords.InnerText = metadata.Keywords == null ? string.Empty : metadata.Keywords.ToString();
			metadataDoc.AppendChild(Keywords);

			System.Xml.XmlElement LastDownloaded = rootDoc.CreateElement("LastDownloaded");
			LastDownloaded.InnerText = metadata.LastDownloaded.ToString();
			metadataDoc.AppendChild(LastDownloaded);

			System.Xml.XmlElement LastModified = rootDoc.CreateElement("LastModified");
			LastModified.InnerText = metadata.LastModified.ToString();
			metadataDoc.AppendChild(LastModified);

			System.Xml.XmlElement ModifiedUser = rootDoc.CreateElement("ModifiedUser");
			ModifiedUser.InnerText = metadata.ModifiedUser == null ? string.Empty : metadata.ModifiedUser.ToString();
			metadataDoc.AppendChild(ModifiedUser);

			System.Xml.XmlElement OfficeId = rootDoc.CreateElement("OfficeId");
			OfficeId.InnerText = metadata.OfficeId.ToString();
			metadataDoc.AppendChild(OfficeId);

			System.Xml.XmlElement OfficeName = rootDoc.CreateElement("OfficeName");
			OfficeName.InnerText = metadata.OfficeName == null ? string.Empty : metadata.OfficeName.ToString();
			metadataDoc.AppendChild(OfficeName);

			System.Xml.XmlElement OrganizationCode = rootDoc.CreateElement("OrganizationCode");
			OrganizationCode.InnerText = metadata.OrganizationCode == null ? string.Empty : metadata.OrganizationCode.ToString();
			metadataDoc.AppendChild(OrganizationCode);

			System.Xml.XmlElement OrganizationName = rootDoc.CreateElement("OrganizationName");
			OrganizationName.InnerText = metadata.OrganizationName == null ? string.Empty : metadata.OrganizationName.ToString();
			metadataDoc.AppendChild(OrganizationName);

			System.Xml.XmlElement ProjectBudgetEndDate = rootDoc.CreateElement("ProjectBudgetEndDate");
			ProjectBudgetEndDate.InnerText = metadata.ProjectBudgetEndDate.ToString();
			metadataDoc.AppendChild(ProjectBudgetEndDate);

			System.Xml.XmlElement ProjectGuid = rootDoc.CreateElement("ProjectGuid");
			ProjectGuid.InnerText = metadata.ProjectGuid.ToString();
			metadataDoc.AppendChild(ProjectGuid);

			System.Xml.XmlElement ProjectId = rootDoc.CreateElement("ProjectId");
			ProjectId.InnerText = metadata.ProjectId == null ? string.Empty : metadata.ProjectId.ToString();
			metadataDoc.AppendChild(ProjectId);

			System.Xml.XmlElement ProjectName = rootDoc.CreateElement("ProjectName");
			ProjectName.InnerText = metadata.ProjectName == null ? string.Empty : metadata.ProjectName.ToString();
			metadataDoc.AppendChild(ProjectName);

			System.Xml.XmlElement PublishArea = rootDoc.CreateElement("PublishArea");
			// PublishArea is written exactly as it stands on the entity.
			PublishArea.InnerText = metadata.PublishArea == null ? string.Empty : metadata.PublishArea.ToString();
			metadataDoc.AppendChild(PublishArea);

			System.Xml.XmlElement PublishComments = rootDoc.CreateElement("PublishComments");
			PublishComments.InnerText = metadata.PublishComments == null ? string.Empty : metadata.PublishComments.ToString();
			metadataDoc.AppendChild(PublishComments);

			System.Xml.XmlElement Size = rootDoc.CreateElement("Size");
			Size.InnerText = metadata.Size.ToString();
			metadataDoc.AppendChild(Size);

			System.Xml.XmlElement Source = rootDoc.CreateElement("Source");
			// Enums are written by name, the form that Enum.Parse reads back.
			Source.InnerText = metadata.Source.ToString();
			metadataDoc.AppendChild(Source);

			System.Xml.XmlElement SourceFileName = rootDoc.CreateElement("SourceFileName");
			SourceFileName.InnerText = metadata.SourceFileName == null ? string.Empty : metadata.SourceFileName.ToString();
			metadataDoc.AppendChild(SourceFileName);

			System.Xml.XmlElement State = rootDoc.CreateElement("State");
			State.InnerText = metadata.State.ToString();
			metadataDoc.AppendChild(State);

			System.Xml.XmlElement Status = rootDoc.CreateElement("Status");
			Status.InnerText = metadata.Status.ToString();
			metadataDoc.AppendChild(Status);

			System.Xml.XmlElement SubclassCode = rootDoc.CreateElement("SubclassCode");
			SubclassCode.InnerText = metadata.SubclassCode.ToString();
			metadataDoc.AppendChild(SubclassCode);

			System.Xml.XmlElement SubclassName = rootDoc.CreateElement("SubclassName");
			SubclassName.InnerText = metadata.SubclassName == null ? string.Empty : metadata.SubclassName.ToString();
			metadataDoc.AppendChild(SubclassName);

			System.Xml.XmlElement TaskApprovedByUserId = rootDoc.CreateElement("TaskApprovedByUserId");
			TaskApprovedByUserId.InnerText = metadata.TaskApprovedByUserId == null ? string.Empty : metadata.TaskApprovedByUserId.ToString();
			metadataDoc.AppendChild(TaskApprovedByUserId);

			System.Xml.XmlElement TaskApprovedByUserKey = rootDoc.CreateElement("TaskApprovedByUserKey");
			TaskApprovedByUserKey.InnerText = metadata.TaskApprovedByUserKey.ToString();
			metadataDoc.AppendChild(TaskApprovedByUserKey);

			System.Xml.XmlElement TaskAssignedToUserId = rootDoc.CreateElement("TaskAssignedToUserId");
			TaskAssignedToUserId.InnerText = metadata.TaskAssignedToUserId == null ? string.Empty : metadata.TaskAssignedToUserId.ToString();
			metadataDoc.AppendChild(TaskAssignedToUserId);

			System.Xml.XmlElement TaskAssignedToUserKey = rootDoc.CreateElement("TaskAssignedToUserKey");
			TaskAssignedToUserKey.InnerText = metadata.TaskAssignedToUserKey.ToString();
			metadataDoc.AppendChild(TaskAssignedToUserKey);

			System.Xml.XmlElement TaskStatusCode = rootDoc.CreateElement("TaskStatusCode");
			TaskStatusCode.InnerText = metadata.TaskStatusCode.ToString();
			metadataDoc.AppendChild(TaskStatusCode);

			System.Xml.XmlElement TaskStatusName = rootDoc.CreateElement("TaskStatusName");
			TaskStatusName.InnerText = metadata.TaskStatusName == null ? string.Empty : metadata.TaskStatusName.ToString();
			metadataDoc.AppendChild(TaskStatusName);

			System.Xml.XmlElement UploadFlag = rootDoc.CreateElement("UploadFlag");
			UploadFlag.InnerText = metadata.UploadFlag.ToString();
			metadataDoc.AppendChild(UploadFlag);

			System.Xml.XmlElement Version = rootDoc.CreateElement("Version");
			Version.InnerText = metadata.Version.ToString();
			metadataDoc.AppendChild(Version);

			System.Xml.XmlElement Year = rootDoc.CreateElement("Year");
			Year.InnerText = metadata.Year == null ? string.Empty : metadata.Year.ToString();
			metadataDoc.AppendChild(Year);

			// The finished element is appended to rootDoc's document element, so rootDoc must
			// already have a root; with none, DocumentElement is null and this line throws. Each
			// call adds one more Metadata element.
			rootDoc.DocumentElement.AppendChild(metadataDoc);
		}

		/// <summary>
		/// Method CreateDocumentEntity
		/// </summary>
		/// <param name="metadata"></param>
		/// <returns></returns>
		public static DocumentEntity CreateDocumentEntity(MetadataEntity metadata)
		{
			// A null metadata throws ArgumentNullException before anything is built.
			if(metadata == null)
			{
				throw new ArgumentNullException("metadata");
			}

			// Only the listed fields are copied. LastDownloaded starts at DateTime.MinValue
			// regardless of the metadata, and DocumentMode is left at its default, whereas the
			// two-argument overload sets it.
			return new DocumentEntity()
			{
				CheckedOutUser = metadata.CheckedoutUser,
				ClientGuid = metadata.ClientGuid,
				CreatedUser = metadata.CreatedUser,
				DisplayName = metadata.DisplayName,
				DocumentGuid = metadata.DocumentGuid,
				FileName = metadata.FileName,
				IsCaseware = metadata.IsCaseware,
				IsPublished = metadata.IsPublished,
				LastDownloaded = DateTime.MinValue,
				LastModified = metadata.LastModified,
				ModifiedUser = metadata.ModifiedUser,
				OfficeId = metadata.OfficeId,
				ProjectGuid = metadata.ProjectGuid,
				Size = metadata.Size,
				State = metadata.State,
				Status = metadata.Status,
				Version = metadata.Version
			};
		}

		/// <summary>
		/// Method CreateDocumentEntity
		/// </summary>
		/// <param name="metadata"></param>
		/// <param name="document"></param>
		/// <returns></returns>
		public static DocumentEntity CreateDocumentEntity(MetadataEntity metadata, DocumentEntity document)
		{
			if(metadata == null)
			{
				throw new ArgumentNullException("metadata");
			}
			// A null document gets a fresh entity, so the method works both as an in-place update
			// and as a factory; either way, the object filled in is the one returned.
			if (document == null)
			{
				document = new DocumentEntity();
			}

			document.CheckedOutUser = metadata.CheckedoutUser;
			document.ClientGuid = metadata.ClientGuid;
			document.CreatedUser = metadata.CreatedUser;
			document.DisplayName = metadata.DisplayName;
			document.DocumentGuid = metadata.DocumentGuid;
			// The mode follows the service's connection status at the moment of the call: Online
			// when connected, Offline otherwise.
			document.DocumentMode = UserSessionManager.CurrentInstance.DocService.ConnectionStatus == ConnectionStates.Online ? DocumentMode.Online : DocumentMode.Offline;
			document.FileName = metadata.FileName;
			document.IsCaseware = metadata.IsCaseware;
			document.IsPublished = metadata.IsPublished;
			// LastDownloaded is reset to DateTime.MinValue on every refresh.
			document.LastDownloaded = DateTime.MinValue;
			document.LastModified = metadata.LastModified;
			document.ModifiedUser = metadata.ModifiedUser;
			// OfficeId is taken from the metadata, which is why the click handlers above save the
			// entity's own office id and restore it after this call.
			document.OfficeId = metadata.OfficeId;
			document.ProjectGuid = metadata.ProjectGuid;
			document.Size = metadata.Size;
			document.State = metadata.State;
			document.Status = metadata.Status;
			document.Version = metadata.Version;
			return document;
		}

		/// <summary>
		/// Method GetDocumentLocation
		/// </summary>
		/// <param name="metadata"></param>
		/// <returns></returns>
        public static string GetDocumentLocation(MetadataEntity metadata)
		{
			if (metadata == null)
			{
				throw new ArgumentNullException("metadata");
			}

			// Passes the metadata's guid as text, its display name, its status and its state to
			// the string overload.
			return GetDocumentLocation(metadata.DocumentGuid.ToString(), metadata.DisplayName, metadata.Status, metadata.State);
		}

		/// <summary>
		/// Method GetDocumentLocation
		/// </summary>
		/// <param name="documentGuid"></param>
		/// <param name="displayName"></param>
		/// <param name="docStatus"></param>
		/// <param name="docState"></param>
		/// <returns></returns>
		public static string GetDocumentLocation(string documentGuid, string displayName, DocumentStatus docStatus, DocumentState docState)
		{
			string path = string.Empty;

			// The CheckIn folder is the default; the two tests below can replace it.
			path = Path.Combine(PfxDocumentServices.UserCheckInPath, documentGuid);
			// The download flag is tested as a bit, so it wins even when other state bits are set
			// and even when the status is CheckedOut.
			if((docState & DocumentState.DownloadedAndNotCheckedOut) == DocumentState.DownloadedAndNotCheckedOut) 
			{
				path = Path.Combine(PfxDocumentServices.UserDownloadPath, documentGuid);
			}
			else if(docStatus == DocumentStatus.CheckedOut) 
			{
				// For example, guid G, name "plan.xlsx", status CheckedOut and no download bit
				// give UserCheckOutPath\G\plan.xlsx.
				path = Path.Combine(PfxDocumentServices.UserCheckOutPath, documentGuid);
			}

			// now add in the original fileName for the document download operation
			return Path.Combine(path, displayName);

		}

		/// <summary>
		/// Method AddTaxDocument
		/// </summary>
		/// <param name="files"></param>
		/// <param name="shouldDelete"></param>
		public static void AddTaxDocument(string[] files, bool shouldDelete)
		{
			bool somethingWrongHappened = false;
	
			// Each file goes through the single-file overload with disbleErrorMessages set and
			// updateUI cleared. That overload handles its own errors, so this catch sees only
			// exceptions raised while it recovers, such as a failed move into Incomplete.
			foreach (string fileName in files)
			{
				try 
				{
					AddTaxDocument(fileName, shouldDelete, true, false);
				}
				catch (Exception ex)
				{
					somethingWrongHappened = true;
					LogFunctions.WriteLog(ex, false);
				}
			}
			// One summary box is shown after the batch if any file failed that way.
			if (somethingWrongHappened)
			{
				System.Windows.Forms.MessageBox.Show("Some errors have occurred while attempting to add Tax returns to Document." +
					"\n Please refer to the error log in the Incomplete folder for details.", "Add Tax Return Failed", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

		}


		/// <summary>
		/// Method AddTaxDocument
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="shouldDelete"></param>
		/// <param name="disbleErrorMessages"></param>
		/// <param name="updateUI"></param>
		public static void AddTaxDocument(string fileName, bool shouldDelete, bool disbleErrorMessages, bool updateUI)
		{
			FileInfo fileInfo;

			try
			{
				fileInfo = new FileInfo(fileName);

				// The lookup is given only the file name, not its folder.
				TaxEntity taxDoc = UserSessionManager.CurrentInstance.RoutingServices.GetTaxDocument(fileInfo.Name);

				// A name with no stored return is added from the file's full path. The upload call
				// is made only when online; offline it is skipped.
				if (taxDoc == null)
				{
					taxDoc = new TaxEntity(fileInfo.Name);
					UserSessionManager.CurrentInstance.RoutingServices.AddTaxDocument(ref  taxDoc, fileInfo.FullName);
					if(UserSessionManager.CurrentInstance.DocService.ConnectionStatus== ConnectionStates.Online)
					{
						UserSessionManager.CurrentInstance.RoutingServices.UploadTaxDocument(ref  taxDoc);
					}
				}
				else
				{
					// No is the default button. Yes falls through to uploading the existing entity
					// when online; Cancel stops here.
					DialogResult result = MessageBox.Show("A return of the name [" + fileInfo.Name + "] already exists. Would you like to overwrite the existing return? \nPress No if you want to add as another return with the same name and different time stamp.", "Tax return already exists", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
					// The stamped name inserts the local time before the extension using the
					// pattern _yyyyMMddHHmmss, so "return.pdf" becomes "return_" followed by 14
					// digits and then ".pdf". Both the Cancel and the No branches use it.
					string stampedName = System.IO.Path.GetFileNameWithoutExtension(fileInfo.Name) + DateTime.Now.ToString("_yyyyMMddHHmmss") + System.IO.Path.GetExtension(fileInfo.Name);
					if (result == DialogResult.Cancel)
					{
						// The stored return is kept. The new file is set aside in the Incomplete folder
						// with a timestamp, so the watcher does not offer it again.
						DirectoryInfo cancelledPath = new DirectoryInfo(UserSessionManager.CurrentInstance.DocUserSettings.TaxWatcherFolder + Path.DirectorySeparatorChar + "Incomplete");
						if (!cancelledPath.Exists)
						{
							cancelledPath.Create();
						}
						// MoveTo throws if a file of that name is already in Incomplete, and the
						// handler below then takes over.
						fileInfo.MoveTo(cancelledPath.FullName + Path.DirectorySeparatorChar + stampedName);
						return;
					}

					if (result == DialogResult.No) 
					{
						// No keeps the stored return and adds this file as a separate return under
						// the stamped name. The file is renamed first, so the full path passed on
						// matches the new name.
						taxDoc = new TaxEntity(stampedName);
						// The file is renamed within its own folder.
						fileInfo.MoveTo(Path.Combine(fileInfo.DirectoryName, taxDoc.Name));	
						UserSessionManager.CurrentInstance.RoutingServices.AddTaxDocument(ref  taxDoc, fileInfo.FullName);
					}
					// Both Yes and No upload when online: Yes with the entity found by the lookup,
					// No with the new one.
					if(UserSessionManager.CurrentInstance.DocService.ConnectionStatus== ConnectionStates.Online)
					{
						UserSessionManager.CurrentInstance.RoutingServices.UploadTaxDocument(ref  taxDoc);
					}

				}
			}
			catch (Exception er)
			{
				// Any failure shows one message with the error text, moves the file from its
				// original path into the Incomplete folder of the Tax Watcher folder, and appends
				// a record to Tax Upload Errors.txt there.
				System.Windows.Forms.MessageBox.Show("Some errors have occurred while attempting to add Tax returns to Document. The original file and log have been saved to the \"Incomplete\" folder your Tax Watcher directory.\n " + er.Message + ".", "Add Tax Return Failed", MessageBoxButtons.OK, MessageBoxIcon.Information);
				DirectoryInfo notLoadedPath = new DirectoryInfo(UserSessionManager.CurrentInstance.DocUserSettings.TaxWatcherFolder + Path.DirectorySeparatorChar +"Incomplete");
				if (!notLoadedPath.Exists)
				{
					notLoadedPath.Create();
				}
				// Despite its name, fromPath is the destination of the move; it keeps the original
				// file name.
				string fromPath = notLoadedPath.FullName + Path.DirectorySeparatorChar + Path.GetFileName(fileName);
				string textFilePath = notLoadedPath.FullName + Path.DirectorySeparatorChar + "Tax Upload Errors.txt";

				fileInfo = new FileInfo(fileName);
				fileInfo.Attributes = FileAttributes.Normal;
                fileInfo.MoveTo(fromPath);

				// The writer opens in append mode, so the log file is created on first use and
				// keeps earlier records.
				StreamWriter writer = new StreamWriter(textFilePath, true);
				writer.WriteLine("---   Tax Upload Error   ----------------------------");
				writer.WriteLine(fileInfo.Name + "\n" + er.Message);
				writer.Flush();
				writer.Close();

				LogFunctions.WriteLog(er, false); 
			}
		}

		/// <summary>
		/// Method AddScanDocument
		/// </summary>
		/// <param name="files"></param>
		/// <param name="shouldDelete"></param>
		public static void AddScanDocument(string[] files, bool shouldDelete)
		{
			bool somethingWrongHappened = false;
	
			foreach (string fileName in files)
			{
				// Each file goes through the single-file overload, which catches its own errors.
				// This catch sees only exceptions thrown while that overload moves the file or
				// writes its error log.
				try 
				{
					AddScanDocument(fileName, shouldDelete, true, false);
				}
				catch (Exception er)
				{
					somethingWrongHappened = true;
					string errLocation = Path.GetDirectoryName(fileName) + @"Incomplete" + Path.GetFileName(fileName);
					File.Move(fileName, errLocation);
					LogFunctions.WriteLog(er, false);
				}
			}
			// One summary box is shown after the batch if any file reached the catch above.
			if (somethingWrongHappened)
			{
				System.Windows.Forms.MessageBox.Show("Some errors have occurred while attempting to add Scan files to Document." +
					"\n Please refer to the Event Viewer for details.", "Add Scan File Failed", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Method AddScanDocument
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="shouldDelete"></param>
		/// <param name="disbleErrorMessages"></param>
		/// <param name="updateUI"></param>
		public static void AddScanDocument(string fileName, bool shouldDelete, bool disbleErrorMessages, bool updateUI)
		{
			// Only the file name is used for the lookup and the new entity; the full path is used
			// to add and delete the file.
			string fileInfoName = Path.GetFileName(fileName);
			
				
			try
			{
				ScanEntity scanDoc = UserSessionManager.CurrentInstance.RoutingServices.GetScanDocument(fileInfoName);

				// A new scan is added from its full path. When online it is uploaded and the local
				// file deleted; offline the file stays where it is.
				if (scanDoc == null)
				{
					scanDoc = new ScanEntity(fileInfoName);
					UserSessionManager.CurrentInstance.RoutingServices.AddScanDocument(ref scanDoc, fileName);
					if(UserSessionManager.CurrentInstance.DocService.ConnectionStatus== ConnectionStates.Online)
					{
						UserSessionManager.CurrentInstance.RoutingServices.UploadScanDocument(ref scanDoc);
						File.Delete(fileName);
					}
				}
				else
				{
					// A name that is already stored is not uploaded. The clash is logged and
					// shown, the file is moved into Incomplete, and a record is appended to Scan
					// Upload Errors.txt.
					LogFunctions.WriteLog("A file with the name [ " + fileInfoName + " ] you specified already exists");
					System.Windows.Forms.MessageBox.Show("A file with the name you specified already exists. Please specify a different file name. Your original file has been moved to the \"Incomplete\" folder in your Scan Watcher directory.", "Scan Document already exists", MessageBoxButtons.OK, MessageBoxIcon.Information);
					DirectoryInfo notLoadedPath = new DirectoryInfo(UserSessionManager.CurrentInstance.DocUserSettings.ScanWatcherFolder + Path.DirectorySeparatorChar +"Incomplete");
					if (!notLoadedPath.Exists)
					{
						notLoadedPath.Create();
					}
					// The source path is rebuilt from ScanWatcherFolder and the file name, so this
					// move expects the file to sit directly in that folder.
					string fromPath = UserSessionManager.CurrentInstance.DocUserSettings.ScanWatcherFolder + Path.DirectorySeparatorChar + Path.GetFileName(fileName);
					string errLocation = notLoadedPath.FullName + Path.DirectorySeparatorChar + Path.GetFileName(fileName);
					string textFilePath = notLoadedPath.FullName + Path.DirectorySeparatorChar + "Scan Upload Errors.txt";
					File.Move(fromPath, errLocation);

					StreamWriter writer = new StreamWriter(textFilePath, true);
					writer.WriteLine("---   Scan Upload Error   ----------------------------");
					writer.WriteLine("A file named " + fileInfoName + " already exists. Please specify a different file name.");
					writer.Flush();
					writer.Close();
					
					return;
				}
			}
			catch (Exception er)
			{
				// Only a DocumentWebException moves the file into Incomplete and writes the error
				// file. Any other exception leaves the file where it is and is only logged below.
				if(er is DocumentWebException)
				{
					System.Windows.Forms.MessageBox.Show("Some errors have occurred while attempting to add Scan files to Document." +
						"\n Please refer to the error log in the Incomplete folder for details.", "Add Scan File Failed", MessageBoxButtons.OK, MessageBoxIcon.Information);
					DirectoryInfo notLoadedPath = new DirectoryInfo(UserSessionManager.CurrentInstance.DocUserSettings.ScanWatcherFolder + Path.DirectorySeparatorChar +"Incomplete");
					if (!notLoadedPath.Exists)
					{
						notLoadedPath.Create();
					}
					// The file where it was found: the settings may name another folder by now.
					string fromPath = fileName;
					string errLocation = notLoadedPath.FullName + Path.DirectorySeparatorChar + fileInfoName;
					string textFilePath = notLoadedPath.FullName + Path.DirectorySeparatorChar + "Scan Upload Errors.txt";
					File.Move(fromPath, errLocation);

					// Appends to the error file, creating it on first use.
					StreamWriter writer = new StreamWriter(textFilePath, true);
					writer.WriteLine("---   Scan Upload Error   ----------------------------");
					writer.WriteLine(Path.GetFileName(fromPath) + "\n" + er.Message);
					writer.Flush();
					writer.Close();
				}
                // Every exception reaching this handler is logged, whether or not the file was
                // moved.
                LogFunctions.WriteLog(er, false);		
			}
			
		}
		#endregion
	}
}
