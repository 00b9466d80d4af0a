/*
 * The internal contract that each connection-state proxy fulfils, so that PfxDocumentServices can
 * make the same call whether it is online or offline. Every member here has the same signature as
 * a member of IDocumentServices. Connection state, local-store, thin-client, synchronization,
 * filter and session members are absent, except UpdateDocumentHistory. The interface is not
 * exported to COM, so member order carries no binding rule here.
 */
using System;
using System.Collections.Generic;
using MELRILIX.Document.Services.Entity;

namespace MELRILIX.Document.PfxDocument.Interfaces
{
	/// <summary>
	/// The operations that PfxDocumentServices hands to the proxy of the current connection state:
	/// OnlineServices (server) or OfflineServices (local stores). Not exported to COM.
	/// </summary>
	internal interface IProxyServices
	{
		//Login
		string GetToken(ref string userId, string password);
		/// <summary>
		/// Both GetToken overloads belong to the contract, so each proxy has to implement both.
		/// </summary>
		string GetToken(ref string userId, string password, bool showAlwaysOnTopDialog, bool disableCloseButton);
		bool ValidateToken(string token);
		void LogOff();

		//Document
		void AddDocument(ref MetadataEntity metadata, string filename);
		MetadataEntity CheckInDocument(int officeId, Guid documentGuid, string comments, string email, string filename, bool saveLocalCopy, bool keepCheckedOut);
		/// <summary>
		/// C# requires every implementation to assign metadata before any normal return.
		/// </summary>
		string CheckOutDocument(int officeId, Guid documentGuid, DateTime expectedReturn, string comments, string email, bool sendDocumentAsAttachment, bool isDirectEdit, out MetadataEntity metadata);
		MetadataEntity CancelCheckOutDocument(int officeId, Guid documentGuid, string comments, string email);
		/// <summary>
		/// Unlike IDocumentServices, this interface has no DeleteDocumentLocal, RenameDocumentLocal
		/// or PublishLocal.
		/// </summary>
		void DeleteDocument(int officeId, Guid documentGuid, bool deletePortalDocument);
		MetadataEntity RenameDocument(int officeId, Guid documentGuid, string documentNewName, string comments);
		/// <summary>
		/// Passed by reference, so a proxy may hand back a different MetadataEntity object.
		/// </summary>
		void UpdateMetadata(ref MetadataEntity metadata);
		string DownloadDocument(int officeId, Guid documentGuid, out MetadataEntity metadata);
		MetadataEntity Lock(int officeId, Guid documentGuid, string comments);
		MetadataEntity Unlock(int officeId, Guid documentGuid, string comments);
		bool ValidateMetadata(ref MetadataEntity metadata);
		bool Publish(ref MetadataEntity metadataEntity);
		/// <summary>
		/// Listed with the document operations here but under Session in IDocumentServices.
		/// Grouping here has no effect on callers.
		/// </summary>
		void UpdateDocumentHistory(Guid documentGuid, char auditType, string auditComments, string userid);

		//Lookups
		AccountEntityList GetAccounts();
		OfficeEntityList GetOffices(int accountId);
		OrganizationEntityList GetOrganizations(int officeId);
		ClientGroupEntityList GetClientGroups(int officeId, string organizationCode);
		ClientEntityList GetClients(string clientGroupGuid, int officeId, string organizationCode);
		ClientEntityList GetClients(int officeId, DateTime lastUpdatedDate);
		ClientEntityList GetClients(int officeId, string organizationCode, string clientName, string clientId);
		DocumentEntityList GetDocuments(int officeId, Guid clientGuid);
		DocumentEntityList GetDocuments(int officeId, Guid clientGuid, int folderCode);
		MetadataEntity GetMetadata(int officeId, Guid documentGuid);
		MetadataEntity GetMetadata(int officeId, Guid documentGuid, bool checkPrivilege);
		DocumentHistoryEntityList GetHistory(int officeId, Guid documentGuid);
		ClassEntityList GetClass(string organizationCode);
		YearEntityList GetYears(int accountId, bool sortDescending);
		CabinetsEntityList GetCabinets(string organizationCode);
		ProjectEntityList GetProjects(int officeId, Guid clientGuid, string projectId);
		/// <summary>
		/// The two single-client lookups sit among the lookups here, while in IDocumentServices
		/// they come at the end of the practice-client group.
		/// </summary>
		ClientEntity GetClientByProject(int officeId, Guid projectGuid);
		ClientEntity GetClient(int officeId, Guid clientGuid);
		string GetClientTemplate(int officeId, Guid clientGuid, string clientName);
		/// <summary>
		/// Takes the same eight parameters as in IDocumentServices, so the search arguments pass
		/// straight through to the proxy.
		/// </summary>
		List<DocumentUserEntity> GetUsers(string organizationCode, int localofficeId, string userIdSearchText, string userNameSearchText, string officeNameSearchText, bool searchMultiOffice, string searchType, string userId);
		List<FileAssignedStatus> GetFileAssignmentStatusList(int officeId);
	}
}
