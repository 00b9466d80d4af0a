/*
 * The full contract of the services object, grouped as follows: login and session, document
 * operations keyed by office id and document Guid, lookups that return entity lists, local-store
 * variants, thin-client calls that take GUIDs as strings, synchronization with caller callbacks,
 * and practice-client filters and string queries. Several operations come in pairs, one plain and
 * one named Local. Every member of IProxyServices has a counterpart here with the same signature.
 * The connection state, current user and filter properties exist only here.
 */
using System;
using System.Collections.Generic;
using MELRILIX.Document.Services.Entity;
using System.Runtime.InteropServices;

namespace MELRILIX.Document.PfxDocument.Interfaces
{
	/// <summary>
	/// Default COM interface of PfxDocumentServices (script and plug-in clients call only what is
	/// here). COM clients bind to this fixed GUID and to the member order, so reordering, inserting
	/// or removing members breaks existing callers unless the GUID changes too.
	/// </summary>
	[ComVisible(true)]
	[Guid("61359FCB-CCC1-43FA-B5EA-00007D006001")]
	public interface IDocumentServices
	{
		ConnectionStates ConnectionStatus { get; }
		UserEntity CurrentUser { get; }
		bool ShouldSyncronize { get; }

		//Login
		string GetToken(ref string userId, string password);
		/// <summary>
		/// COM has no overloading. When a type library is exported, overloads get suffixed names in
		/// declaration order, so swapping the two GetToken members changes which name each one
		/// gets.
		/// </summary>
		string GetToken(ref string userId, string password, bool showAlwaysOnTopDialog, bool disableCloseButton);
		/// <summary>
		/// Gives a yes or no answer for a token string, such as one returned by GetToken.
		/// </summary>
		bool ValidateToken(string token);
		void LogOff();

		//Document
		void AddDocument(ref MetadataEntity metadata, string filename);
		MetadataEntity CheckInDocument(int officeId, Guid documentGuid, string comments, string email, string filename, bool saveLocalCopy, bool keepCheckedOut);
		/// <summary>
		/// Returns a string and also the document's metadata through the out parameter. COM clients
		/// must pass a variable to receive it.
		/// </summary>
		string CheckOutDocument(int officeId, Guid documentGuid, DateTime expectedReturn, string comments, string email, bool sendDocumentAsAttachment, bool isDirectEdit, out MetadataEntity metaData);
		MetadataEntity CancelCheckOutDocument(int officeId, Guid documentGuid, string comments, string email);
		void DeleteDocument(int officeId, Guid documentGuid, bool deletePortalDocument);
		/// <summary>
		/// The Local twins of DeleteDocument, RenameDocument and Publish take the same parameters
		/// as the plain calls.
		/// </summary>
		void DeleteDocumentLocal(int officeId, Guid documentGuid, bool deletePortalDocument);
		MetadataEntity RenameDocument(int officeId, Guid documentGuid, string documentNewName, string comments);
		MetadataEntity RenameDocumentLocal(int officeId, Guid documentGuid, string documentNewName, string comments);
		/// <summary>
		/// Passed by reference, so the implementation may replace the caller's object. Use the
		/// value held after the call.
		/// </summary>
		void UpdateMetadata(ref MetadataEntity metadata);
		string DownloadDocument(int officeId, Guid documentGuid, out MetadataEntity metadata);
		MetadataEntity Lock(int officeId, Guid documentGuid, string comments);
		MetadataEntity Unlock(int officeId, Guid documentGuid, string comments);
		bool ValidateMetadata(ref MetadataEntity metadata);
		bool Publish(ref MetadataEntity metadataEntity);
		bool PublishLocal(ref MetadataEntity metadataEntity);

		//Lookups
		AccountEntityList GetAccounts();
		OfficeEntityList GetOffices(int accountId);
		OrganizationEntityList GetOrganizations(int officeId);
		ClientGroupEntityList GetClientGroups(int officeId, string organizationCode);
		ClientEntityList GetClients(string clientGroupGuid, int officeId, string organizationCode);
		/// <summary>
		/// This is the second of three GetClients overloads. Under COM they get suffixed names in
		/// this order, so a new overload must go after them.
		/// </summary>
		ClientEntityList GetClients(int officeId, DateTime lastUpdatedDate);
		ClientEntityList GetClients(int officeId, string organizationCode, string clientName, string clientId);
		DocumentEntityList GetDocuments(int officeId, Guid clientGuid);
		DocumentEntityList GetDocuments(int officeId, Guid clientGuid, int folderCode);
		MetadataEntity GetMetadata(int officeId, Guid documentGuid);
		/// <summary>
		/// The overload adds a checkPrivilege flag to the plain lookup.
		/// </summary>
		MetadataEntity GetMetadata(int officeId, Guid documentGuid, bool checkPrivilege);
		DocumentHistoryEntityList GetHistory(int officeId, Guid documentGuid);
		ClassEntityList GetClass(string organizationCode);
		YearEntityList GetYears(int accountId, bool sortDescending);
		CabinetsEntityList GetCabinets(string organizationCode);
		ProjectEntityList GetProjects(int officeId, Guid clientGuid, string projectId);
		string GetClientTemplate(int officeId, Guid clientGuid, string clientName);
		List<DocumentUserEntity> GetUsers(string organizationCode, int localofficeId, string userIdSearchText, string userNameSearchText, string officeNameSearchText, bool searchMultiOffice, string searchType, string userId);
		List<FileAssignedStatus> GetFileAssignmentStatusList(int officeId);

		//Local documents
		MetadataEntityList GetDownloadedDocuments(int officeId, string organizationCode);
		void OpenDocument(string fileLocation);
		void AddDocumentLocal(ref MetadataEntity metadata);

		//Thin client (';'-separated document GUIDs)
		void CheckOut(int officeId, string documentGuids, string expectedReturn, string comments, string email, bool sendDocumentAsAttachment);
		void DirectEdit(int officeId, string documentGuids);
		/// <summary>
		/// The only thin-client member that takes no GUIDs and returns a bool.
		/// </summary>
		bool DirectEditLogin();
		void Download(int officeId, string documentGuids);
		/// <summary>
		/// Carries the same flags as CheckInDocument but takes a GUID string in place of one Guid,
		/// and returns nothing.
		/// </summary>
		void CheckIn(int officeId, string documentGuids, string comments, string email, bool saveLocalCopy, bool keepCheckedOut);
		bool IsDocumentCheckedOut(int officeId, string documentGuid);

		//Synchronization
		void SyncXmlData(SyncXmlCallbackDelegate syncXmlCallback);
		/// <summary>
		/// Takes the documents to synchronize and a callback delegate, and returns one list of
		/// results for the call.
		/// </summary>
		SyncDocumentEntityList SyncDocument(MetadataEntityList documents, SyncDocumentCallbackDelegate syncDocumentCallback);
		MetadataEntity GetMetadataLocal(int officeId, Guid documentGuid);
		/// <summary>
		/// A second way to reach local metadata, by source file name in place of office id and
		/// Guid.
		/// </summary>
		MetadataEntity GetMetadataLocal(string sourcefileName);
		void UpdateMetadataLocal(ref MetadataEntity documentData);
		MetadataEntityList GetCheckedOutDocuments(string fileName);

		//Practice client
		bool FilterEnabled { get; set; }
		/// <summary>
		/// Read-only, unlike the settable filter properties around it.
		/// </summary>
		bool IsFilterByProject { get; }
		string FilterByClientGuid { get; set; }
		string FilterByProjectGuid { get; set; }
		int FilterByOfficeId { get; set; }
		string ProjectWebServiceUrl { get; }
		/// <summary>
		/// The practice-client queries take and return strings, including ids such as officeId, in
		/// place of entity types.
		/// </summary>
		string ClientList(string officeId, bool projectFilter);
		string ProjectInfo(string projectGuid);
		string ProjectList(string clientGuid);
		string GetOfficeID();
		string AddProject(string clientGuid, string projectId, string projectName, string plannedFinish);
		bool IsAvailable();
		ClientEntity GetClientByProject(int officeId, Guid projectGuid);
		ClientEntity GetClient(int officeId, Guid clientGuid);

		//Session
		void ValidateSession();
		void SetAutologinCredentials(string userid, string password);
		void RemoveAutologinCredentials();
		/// <summary>
		/// Both values come back through out parameters, the counterpart of
		/// SetAutologinCredentials.
		/// </summary>
		void GetAutologinCredentials(out string userId, out string password);
		/// <summary>
		/// The audit type is a single char.
		/// </summary>
		void UpdateDocumentHistory(Guid documentGuid, char auditType, string auditComments, string userid);
	}
}
