using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace MELRILIX.Document.ClientLogic.Classes
{
	/// <summary>
	/// Each Sync method starts a separate background load; several may run at once and finish in
	/// any order.
	/// </summary>
	public class AsyncClientListAgent
	{

		#region public delegates

		/// <summary>
		/// Each delegate's signature matches the DocumentClientFunctions method it wraps, so
		/// BeginInvoke takes the same arguments plus the callback and state.
		/// </summary>
		public delegate bool ClientListAccountUpdateAsyncDelegate();
		public delegate bool ClientListOfficeUpdateAsyncDelegate(DataSets.clientListCache.AccountRow account);
		public delegate bool ClientListCompanyUpdateAsyncDelegate(DataSets.clientListCache.OfficeRow office);
		public delegate bool ClientListClientUpdateAsyncDelegate(MELRILIX.Document.ClientLogic.DataSets.clientListCache.CompanyRow company, string startingCharacter);
		public delegate bool ClientListClientGroupUpdateAsyncDelegate(MELRILIX.Document.ClientLogic.DataSets.clientListCache.CompanyRow company);

        public delegate bool ClientListUpdateAsyncDelegate();

		#endregion

		#region public events

		/// <summary>
		/// Raised once per finished load, with the IAsyncResult of that load as sender rather than
		/// this agent.
		/// </summary>
		public event ClientListUpdateEventHandler ClientListUpdateComplete;

		#endregion

		#region private variables

		/// <summary>
		/// One instance is shared by all loads started from this agent, including loads that run at
		/// the same time.
		/// </summary>
		private DocumentClientFunctions clientFunctions = new DocumentClientFunctions();

		#endregion

		#region Client List Functions

        /// <summary>
        /// Starts the async sync process for retreiving accounts, meant to be called on the UI thread.
        /// </summary>
		public IAsyncResult SyncAccounts()
		{
			string lastErrorMessage = string.Empty;

			ClientListAccountUpdateAsyncDelegate d = new ClientListAccountUpdateAsyncDelegate(clientFunctions.GetAccountsForClientList);
			AsyncCallback asyncCallback = new AsyncCallback(datatree);

			// BeginInvoke queues the load on a thread pool thread and returns at once. The empty
			// string becomes AsyncState on the returned IAsyncResult, so listeners can read it
			// through the sender.
			IAsyncResult ar = d.BeginInvoke(asyncCallback, lastErrorMessage);

			return ar;

		}

        /// <summary>
        /// Starts the async sync process for retreiving offices, meant to be called on the UI thread.
        /// </summary>
		public IAsyncResult SyncOffices(MELRILIX.Document.ClientLogic.DataSets.clientListCache.AccountRow account)
		{
			string lastErrorMessage = string.Empty;

			ClientListOfficeUpdateAsyncDelegate d = new ClientListOfficeUpdateAsyncDelegate(clientFunctions.GetOfficesForClientList);
			AsyncCallback asyncCallback = new AsyncCallback(datatree);

			IAsyncResult ar = d.BeginInvoke(account, asyncCallback, lastErrorMessage);

			return ar;
		}

        /// <summary>
        /// Starts the async sync process for retreiving companies, meant to be called on the UI thread.
        /// </summary>
		public IAsyncResult SyncCompanies(MELRILIX.Document.ClientLogic.DataSets.clientListCache.OfficeRow office)
		{
			string lastErrorMessage = string.Empty;

			ClientListCompanyUpdateAsyncDelegate d = new ClientListCompanyUpdateAsyncDelegate(clientFunctions.GetCompaniesForClientList);
			AsyncCallback asyncCallback = new AsyncCallback(datatree);

			IAsyncResult ar = d.BeginInvoke(office, asyncCallback, lastErrorMessage);

			return ar;

		}

        /// <summary>
        /// Starts the async sync process for retreiving clients, meant to be called on the UI thread.
        /// </summary>
		public IAsyncResult SyncClients(MELRILIX.Document.ClientLogic.DataSets.clientListCache.CompanyRow company, string startingCharacter)
		{
			string lastErrorMessage = string.Empty;

			ClientListClientUpdateAsyncDelegate d = new ClientListClientUpdateAsyncDelegate(clientFunctions.GetClientsForClientList);
			AsyncCallback asyncCallback = new AsyncCallback(datatree);

			IAsyncResult ar = d.BeginInvoke(company, startingCharacter, asyncCallback, lastErrorMessage);

			return ar;

		}

        /// <summary>
        /// Starts the async sync process for retreiving client groups, meant to be called on the UI thread.
        /// </summary>
		public IAsyncResult SyncClientGroups(MELRILIX.Document.ClientLogic.DataSets.clientListCache.CompanyRow company)
		{
			string lastErrorMessage = string.Empty;

			ClientListClientGroupUpdateAsyncDelegate d = new ClientListClientGroupUpdateAsyncDelegate(clientFunctions.GetClientGroupsForClientList);
			AsyncCallback asyncCallback = new AsyncCallback(datatree);

			IAsyncResult ar = d.BeginInvoke(company, asyncCallback, lastErrorMessage);

			return ar;

		}

        /// <summary>
        /// Starts the async sync process, meant to be called on the UI thread.
        /// </summary>
        public IAsyncResult UpdateClientList()
        {
            string lastErrorMessage = string.Empty;

            ClientListUpdateAsyncDelegate d = new ClientListUpdateAsyncDelegate(clientFunctions.CreateClientListXml);
            AsyncCallback asyncCallback = new AsyncCallback(datatree);

            IAsyncResult ar = d.BeginInvoke(asyncCallback, lastErrorMessage);

            return ar;
        }
		#endregion

		#region Callbacks and Events

		/// <summary>
		/// Shared completion callback for every load, so listeners cannot tell from the event alone
		/// which kind of load finished; the IAsyncResult passed as sender is the way to tell them
		/// apart.
		/// </summary>
		internal void datatree(IAsyncResult ar)
		{
			// Runs on the worker thread that finished the load, not the UI thread, so handlers
			// must marshal to the UI thread before touching controls. The percentage is always 100
			// because this fires only after the load has ended.
			OnClientListUpdateComplete(ar, new System.ComponentModel.ProgressChangedEventArgs(100, @"Target should update"));
		}

		protected void OnClientListUpdateComplete(object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{
			// With no subscribers a finished load raises nothing.
			if (ClientListUpdateComplete != null)
			{
				ClientListUpdateComplete(sender, e);
			}
		}

		#endregion

	}
}
