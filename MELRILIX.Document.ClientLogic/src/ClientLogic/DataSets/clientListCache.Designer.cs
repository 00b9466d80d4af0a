#pragma warning disable 1591

namespace MELRILIX.Document.ClientLogic.DataSets {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///The client list cache: accounts, their offices, the companies (organizations) of each office,
    ///and the clients, client groups and client templates of each company. It is saved as
    ///ClientList.xml in the user's folder, written with its schema.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlRootAttribute("clientListCache")]
    public partial class clientListCache : global::System.Data.DataSet {
        
        private AccountDataTable tableAccount;
        
        private OfficeDataTable tableOffice;
        
        private CompanyDataTable tableCompany;
        
        private ClientDataTable tableClient;
        
        private ClientGroupDataTable tableClientGroup;
        
        private CompanyTemplatesDataTable tableCompanyTemplates;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public clientListCache() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.ComponentModel.Browsable(false)]
        public AccountDataTable Account { get { return this.tableAccount; } }
        
        [global::System.ComponentModel.Browsable(false)]
        public OfficeDataTable Office { get { return this.tableOffice; } }
        
        [global::System.ComponentModel.Browsable(false)]
        public CompanyDataTable Company { get { return this.tableCompany; } }
        
        [global::System.ComponentModel.Browsable(false)]
        public ClientDataTable Client { get { return this.tableClient; } }
        
        [global::System.ComponentModel.Browsable(false)]
        public ClientGroupDataTable ClientGroup { get { return this.tableClientGroup; } }
        
        [global::System.ComponentModel.Browsable(false)]
        public CompanyTemplatesDataTable CompanyTemplates { get { return this.tableCompanyTemplates; } }
        
        /// <summary>
        ///Copy() clones through this method, so a copy is a clientListCache too.
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            clientListCache cln = ((clientListCache)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeTables() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeRelations() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.tableAccount = ((AccountDataTable)(base.Tables["Account"]));
            this.tableOffice = ((OfficeDataTable)(base.Tables["Office"]));
            this.tableCompany = ((CompanyDataTable)(base.Tables["Company"]));
            this.tableClient = ((ClientDataTable)(base.Tables["Client"]));
            this.tableClientGroup = ((ClientGroupDataTable)(base.Tables["ClientGroup"]));
            this.tableCompanyTemplates = ((CompanyTemplatesDataTable)(base.Tables["CompanyTemplates"]));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "clientListCache";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/clientListCache.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableAccount = new AccountDataTable();
            base.Tables.Add(this.tableAccount);
            this.tableOffice = new OfficeDataTable();
            base.Tables.Add(this.tableOffice);
            this.tableCompany = new CompanyDataTable();
            base.Tables.Add(this.tableCompany);
            this.tableClient = new ClientDataTable();
            base.Tables.Add(this.tableClient);
            this.tableClientGroup = new ClientGroupDataTable();
            base.Tables.Add(this.tableClientGroup);
            this.tableCompanyTemplates = new CompanyTemplatesDataTable();
            base.Tables.Add(this.tableCompanyTemplates);
            // Relations only (no foreign key constraints): the callers link rows before the
            // parent row is added, and remove parents and children in either order.
            this.AddRelation("Account_Office", this.tableAccount, "AccountID", this.tableOffice, "AccountID");
            this.AddRelation("Office_Company", this.tableOffice, "OfficeID", this.tableCompany, "OfficeID");
            this.AddRelation("Company_Client", this.tableCompany, "CompanyRowID", this.tableClient, "CompanyRowID");
            this.AddRelation("CompanyTemplates_Client", this.tableCompanyTemplates, "TemplateCode", this.tableClient, "TemplateCode");
            this.AddRelation("Company_ClientGroup", this.tableCompany, "CompanyRowID", this.tableClientGroup, "CompanyRowID");
            this.AddRelation("Company_CompanyTemplates", this.tableCompany, "CompanyRowID", this.tableCompanyTemplates, "CompanyRowID");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void AddRelation(string relationName, global::System.Data.DataTable parent, string parentColumn, global::System.Data.DataTable child, string childColumn) {
            this.Relations.Add(new global::System.Data.DataRelation(relationName, new global::System.Data.DataColumn[] {
                        parent.Columns[parentColumn]}, new global::System.Data.DataColumn[] {
                        child.Columns[childColumn]}, false));
        }
        
        /// <summary>
        ///Adds the key column of a table: unique, not null and, when autoIncrement is set,
        ///numbered by the table from 1 (the number is given when the row is created).
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private static void AddPrimaryKey(global::System.Data.DataTable table, string columnName, bool autoIncrement) {
            global::System.Data.DataColumn column = table.Columns[columnName];
            if (autoIncrement) {
                column.AutoIncrement = true;
                column.AutoIncrementSeed = 1;
                column.AutoIncrementStep = 1;
            }
            table.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            column}, true));
            column.AllowDBNull = false;
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class AccountDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            public AccountDataTable() { this.TableName = "Account"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            
            private void InitClass() {
                base.Columns.Add("AccountID", typeof(int));
                base.Columns.Add("FirmName", typeof(string));
                AddPrimaryKey(this, "AccountID", false);
            }
            
            public AccountRow NewAccountRow() { return ((AccountRow)(this.NewRow())); }
            public void AddAccountRow(AccountRow row) { this.Rows.Add(row); }
            public void RemoveAccountRow(AccountRow row) { this.Rows.Remove(row); }
            public virtual global::System.Collections.IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }
            protected override global::System.Data.DataTable CreateInstance() { return new AccountDataTable(); }
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) { return new AccountRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(AccountRow); }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class OfficeDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            public OfficeDataTable() { this.TableName = "Office"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            
            private void InitClass() {
                base.Columns.Add("OfficeID", typeof(int));
                base.Columns.Add("OfficeName", typeof(string));
                base.Columns.Add("AccountID", typeof(int));
                base.Columns.Add("DocumentURL", typeof(string));
                AddPrimaryKey(this, "OfficeID", false);
            }
            
            public OfficeRow NewOfficeRow() { return ((OfficeRow)(this.NewRow())); }
            public void AddOfficeRow(OfficeRow row) { this.Rows.Add(row); }
            public void RemoveOfficeRow(OfficeRow row) { this.Rows.Remove(row); }
            public virtual global::System.Collections.IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }
            protected override global::System.Data.DataTable CreateInstance() { return new OfficeDataTable(); }
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) { return new OfficeRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(OfficeRow); }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class. CompanyID holds the organization code;
        ///CompanyRowID is the cache's own number for a company of one office.
        ///</summary>
        public partial class CompanyDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            public CompanyDataTable() { this.TableName = "Company"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            
            private void InitClass() {
                base.Columns.Add("CompanyRowID", typeof(int));
                base.Columns.Add("CompanyID", typeof(string));
                base.Columns.Add("CompanyName", typeof(string));
                base.Columns.Add("OfficeID", typeof(int));
                base.Columns.Add("CheckOutRetentionDays", typeof(int));
                base.Columns.Add("ClassCode", typeof(int));
                base.Columns.Add("CurrentYear", typeof(int));
                base.Columns.Add("EditExpiration", typeof(bool));
                base.Columns.Add("FolderCode", typeof(int));
                base.Columns.Add("MapClientFolderWithYear", typeof(bool));
                base.Columns.Add("MappingFolderName", typeof(string));
                base.Columns.Add("MappingYear", typeof(int));
                base.Columns.Add("OrganizationTemplates", typeof(string));
                base.Columns.Add("PermanentFolderName", typeof(string));
                base.Columns.Add("ShowCaseware", typeof(bool));
                base.Columns.Add("SubClassCode", typeof(int));
                base.Columns.Add("TotalClients", typeof(int));
                AddPrimaryKey(this, "CompanyRowID", true);
            }
            
            public CompanyRow NewCompanyRow() { return ((CompanyRow)(this.NewRow())); }
            public void AddCompanyRow(CompanyRow row) { this.Rows.Add(row); }
            public void RemoveCompanyRow(CompanyRow row) { this.Rows.Remove(row); }
            public virtual global::System.Collections.IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }
            protected override global::System.Data.DataTable CreateInstance() { return new CompanyDataTable(); }
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) { return new CompanyRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(CompanyRow); }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class. ClientGroup holds the ClientGroupID of
        ///the client's group.
        ///</summary>
        public partial class ClientDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            public ClientDataTable() { this.TableName = "Client"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            
            private void InitClass() {
                base.Columns.Add("ClientGuid", typeof(global::System.Guid));
                base.Columns.Add("ClientID", typeof(string));
                base.Columns.Add("ClientName", typeof(string));
                base.Columns.Add("CompanyID", typeof(string));
                base.Columns.Add("CompanyRowID", typeof(int));
                base.Columns.Add("TemplateCode", typeof(int));
                base.Columns.Add("HasPortal", typeof(bool));
                base.Columns.Add("ClientGroup", typeof(int));
            }
            
            public ClientRow NewClientRow() { return ((ClientRow)(this.NewRow())); }
            public void AddClientRow(ClientRow row) { this.Rows.Add(row); }
            public void RemoveClientRow(ClientRow row) { this.Rows.Remove(row); }
            public virtual global::System.Collections.IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }
            protected override global::System.Data.DataTable CreateInstance() { return new ClientDataTable(); }
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) { return new ClientRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ClientRow); }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ClientGroupDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            public ClientGroupDataTable() { this.TableName = "ClientGroup"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            
            private void InitClass() {
                base.Columns.Add("ClientGroupID", typeof(int));
                base.Columns.Add("ClientGroupGuid", typeof(global::System.Guid));
                base.Columns.Add("ClientGroupName", typeof(string));
                base.Columns.Add("CompanyRowID", typeof(int));
                AddPrimaryKey(this, "ClientGroupID", true);
            }
            
            public ClientGroupRow NewClientGroupRow() { return ((ClientGroupRow)(this.NewRow())); }
            public void AddClientGroupRow(ClientGroupRow row) { this.Rows.Add(row); }
            public void RemoveClientGroupRow(ClientGroupRow row) { this.Rows.Remove(row); }
            public virtual global::System.Collections.IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }
            protected override global::System.Data.DataTable CreateInstance() { return new ClientGroupDataTable(); }
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) { return new ClientGroupRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ClientGroupRow); }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class. One row per distinct client template
        ///(folder tree XML) of a company; clients point to it by TemplateCode.
        ///</summary>
        public partial class CompanyTemplatesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            public CompanyTemplatesDataTable() { this.TableName = "CompanyTemplates"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            
            private void InitClass() {
                base.Columns.Add("TemplateCode", typeof(int));
                base.Columns.Add("Template", typeof(string));
                base.Columns.Add("CompanyRowID", typeof(int));
                AddPrimaryKey(this, "TemplateCode", true);
            }
            
            public CompanyTemplatesRow NewCompanyTemplatesRow() { return ((CompanyTemplatesRow)(this.NewRow())); }
            public void AddCompanyTemplatesRow(CompanyTemplatesRow row) { this.Rows.Add(row); }
            public void RemoveCompanyTemplatesRow(CompanyTemplatesRow row) { this.Rows.Remove(row); }
            public virtual global::System.Collections.IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }
            protected override global::System.Data.DataTable CreateInstance() { return new CompanyTemplatesDataTable(); }
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) { return new CompanyTemplatesRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(CompanyTemplatesRow); }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class AccountRow : global::System.Data.DataRow {
            
            internal AccountRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            
            public int AccountID { get { return ((int)(this["AccountID"])); } set { this["AccountID"] = value; } }
            public string FirmName { get { return (this["FirmName"] as string); } set { this["FirmName"] = value; } }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class OfficeRow : global::System.Data.DataRow {
            
            internal OfficeRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            
            public int OfficeID { get { return ((int)(this["OfficeID"])); } set { this["OfficeID"] = value; } }
            public string OfficeName { get { return (this["OfficeName"] as string); } set { this["OfficeName"] = value; } }
            public int AccountID { get { return ((int)(this["AccountID"])); } set { this["AccountID"] = value; } }
            public string DocumentURL { get { return (this["DocumentURL"] as string); } set { this["DocumentURL"] = value; } }
            
            public AccountRow AccountRow {
                get { return ((AccountRow)(this.GetParentRow(this.Table.ParentRelations["Account_Office"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["Account_Office"]); }
            }
            
            public CompanyRow[] GetCompanyRows() { return ((CompanyRow[])(base.GetChildRows(this.Table.ChildRelations["Office_Company"]))); }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class CompanyRow : global::System.Data.DataRow {
            
            internal CompanyRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            
            public int CompanyRowID { get { return ((int)(this["CompanyRowID"])); } set { this["CompanyRowID"] = value; } }
            public string CompanyID { get { return (this["CompanyID"] as string); } set { this["CompanyID"] = value; } }
            public string CompanyName { get { return (this["CompanyName"] as string); } set { this["CompanyName"] = value; } }
            public int OfficeID { get { return ((int)(this["OfficeID"])); } set { this["OfficeID"] = value; } }
            public int CheckOutRetentionDays { get { return ((int)(this["CheckOutRetentionDays"])); } set { this["CheckOutRetentionDays"] = value; } }
            public int ClassCode { get { return ((int)(this["ClassCode"])); } set { this["ClassCode"] = value; } }
            public int CurrentYear { get { return ((int)(this["CurrentYear"])); } set { this["CurrentYear"] = value; } }
            public bool EditExpiration { get { return ((bool)(this["EditExpiration"])); } set { this["EditExpiration"] = value; } }
            public int FolderCode { get { return ((int)(this["FolderCode"])); } set { this["FolderCode"] = value; } }
            public bool MapClientFolderWithYear { get { return ((bool)(this["MapClientFolderWithYear"])); } set { this["MapClientFolderWithYear"] = value; } }
            public string MappingFolderName { get { return (this["MappingFolderName"] as string); } set { this["MappingFolderName"] = value; } }
            public int MappingYear { get { return ((int)(this["MappingYear"])); } set { this["MappingYear"] = value; } }
            public string OrganizationTemplates { get { return (this["OrganizationTemplates"] as string); } set { this["OrganizationTemplates"] = value; } }
            public string PermanentFolderName { get { return (this["PermanentFolderName"] as string); } set { this["PermanentFolderName"] = value; } }
            public bool ShowCaseware { get { return ((bool)(this["ShowCaseware"])); } set { this["ShowCaseware"] = value; } }
            public int SubClassCode { get { return ((int)(this["SubClassCode"])); } set { this["SubClassCode"] = value; } }
            public int TotalClients { get { return ((int)(this["TotalClients"])); } set { this["TotalClients"] = value; } }
            
            public OfficeRow OfficeRow {
                get { return ((OfficeRow)(this.GetParentRow(this.Table.ParentRelations["Office_Company"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["Office_Company"]); }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ClientRow : global::System.Data.DataRow {
            
            internal ClientRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            
            public global::System.Guid ClientGuid { get { return ((global::System.Guid)(this["ClientGuid"])); } set { this["ClientGuid"] = value; } }
            public string ClientID { get { return (this["ClientID"] as string); } set { this["ClientID"] = value; } }
            public string ClientName { get { return (this["ClientName"] as string); } set { this["ClientName"] = value; } }
            public string CompanyID { get { return (this["CompanyID"] as string); } set { this["CompanyID"] = value; } }
            public int CompanyRowID { get { return ((int)(this["CompanyRowID"])); } set { this["CompanyRowID"] = value; } }
            public int TemplateCode { get { return ((int)(this["TemplateCode"])); } set { this["TemplateCode"] = value; } }
            public bool HasPortal { get { return ((bool)(this["HasPortal"])); } set { this["HasPortal"] = value; } }
            
            public CompanyRow CompanyRow {
                get { return ((CompanyRow)(this.GetParentRow(this.Table.ParentRelations["Company_Client"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["Company_Client"]); }
            }
            
            public CompanyTemplatesRow CompanyTemplatesRow {
                get { return ((CompanyTemplatesRow)(this.GetParentRow(this.Table.ParentRelations["CompanyTemplates_Client"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["CompanyTemplates_Client"]); }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ClientGroupRow : global::System.Data.DataRow {
            
            internal ClientGroupRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            
            public int ClientGroupID { get { return ((int)(this["ClientGroupID"])); } set { this["ClientGroupID"] = value; } }
            public global::System.Guid ClientGroupGuid { get { return ((global::System.Guid)(this["ClientGroupGuid"])); } set { this["ClientGroupGuid"] = value; } }
            public string ClientGroupName { get { return (this["ClientGroupName"] as string); } set { this["ClientGroupName"] = value; } }
            public int CompanyRowID { get { return ((int)(this["CompanyRowID"])); } set { this["CompanyRowID"] = value; } }
            
            public CompanyRow CompanyRow {
                get { return ((CompanyRow)(this.GetParentRow(this.Table.ParentRelations["Company_ClientGroup"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["Company_ClientGroup"]); }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class CompanyTemplatesRow : global::System.Data.DataRow {
            
            internal CompanyTemplatesRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            
            public int TemplateCode { get { return ((int)(this["TemplateCode"])); } set { this["TemplateCode"] = value; } }
            public string Template { get { return (this["Template"] as string); } set { this["Template"] = value; } }
            public int CompanyRowID { get { return ((int)(this["CompanyRowID"])); } set { this["CompanyRowID"] = value; } }
            
            public CompanyRow CompanyRow {
                get { return ((CompanyRow)(this.GetParentRow(this.Table.ParentRelations["Company_CompanyTemplates"]))); }
                set { this.SetParentRow(value, this.Table.ParentRelations["Company_CompanyTemplates"]); }
            }
        }
    }
}

namespace MELRILIX.Document.ClientLogic.DataSets.clientListCacheTableAdapters {
    
    
    /// <summary>
    ///The client list cache is filled from the document service, not from a database, so it has
    ///no table adapters; this type only keeps the namespace that callers import.
    ///</summary>
    internal sealed class TableAdapterManager {
    }
}

#pragma warning restore 1591
