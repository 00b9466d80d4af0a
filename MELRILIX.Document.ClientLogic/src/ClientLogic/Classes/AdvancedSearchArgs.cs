using System;

namespace MELRILIX.Document.ClientLogic.Classes
{
    /// <summary>
    /// Carries the document and client criteria of an advanced search from the search panels to
    /// their host, which runs the search.
    /// </summary>
    public class AdvancedSearchArgs : EventArgs
    {
        private DocumentSearchEntity documentSearch;
        private ClientSearchEntity1 clientSearch;

        /// <summary>
        /// Keeps the two criteria objects as given; the panels build new ones for every search.
        /// </summary>
        public AdvancedSearchArgs(DocumentSearchEntity documentSearch, ClientSearchEntity1 clientSearch)
        {
            this.documentSearch = documentSearch;
            this.clientSearch = clientSearch;
        }

        /// <summary>
        /// Document criteria; unused fields hold -1 or an empty string.
        /// </summary>
        public DocumentSearchEntity DocumentSearch
        {
            get { return documentSearch; }
        }

        /// <summary>
        /// Client criteria (office, company, client).
        /// </summary>
        public ClientSearchEntity1 ClientSearch
        {
            get { return clientSearch; }
        }
    }
}
