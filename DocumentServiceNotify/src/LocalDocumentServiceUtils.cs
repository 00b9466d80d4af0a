using System;
using MELRILIX.Document.ClientLogic.DataSets;
namespace DocumentServiceNotify
{
	/// <summary>
	/// Represents one single account (A group of offices which share clients).  In PSFX, only one account is supported.  However, for compatibility one is supported.
	/// </summary>	
	public delegate bool ClientListAccountUpdateDelegate();
	/// <summary>
	/// Represents updates to one letter group.
	/// </summary>	
	public delegate bool ClientListAlphaUpdateDelegate(string alphaChar);
	/// <summary>
	/// Represents a single Company (Client).
	/// </summary>
	public delegate bool ClientListCompanyUpdateDelegate(clientListCache.CompanyRow company);
	/// <summary>
	/// Represents updates to Client Groups.
	/// </summary>
	public delegate bool ClientListGroupsUpdateDelegate(clientListCache.CompanyRow company);
	/// <summary>
	/// Represents one office in an account.  Clients are associated with offices.  Shortnames are unique to offices.
	/// </summary>
	public delegate bool ClientListOfficeUpdateDelegate(clientListCache.OfficeRow office);

	/// <summary>
	/// Stages of a client list sync. Members take implicit values 0 through 5 in the order listed,
	/// so inserting or reordering a member changes the numbers behind every later stage.
	/// </summary>
	enum ClientListSyncStage
	{
		Account,
		Office,
		Companies,
		AllClients,
		AlphaClients,
		ClientGroups
	}

	/// <summary>
	/// Raised after the Client List was completed.
	/// </summary>
	public delegate void ClientListUpdateCompleteDelegate(IAsyncResult ar);
}
