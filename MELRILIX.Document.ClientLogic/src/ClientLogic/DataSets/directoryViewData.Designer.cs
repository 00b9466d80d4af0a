#pragma warning disable 1591

namespace MELRILIX.Document.ClientLogic.DataSets {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///The rows of the document grid: one Documents row per document shown, and one ClientGuids
    ///row per client of those documents (the grid's client column looks the name up there).
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlRootAttribute("directoryViewData")]
    public partial class directoryViewData : global::System.Data.DataSet {
        
        private DocumentsDataTable tableDocuments;
        
        private ClientGuidsDataTable tableClientGuids;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public directoryViewData() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.ComponentModel.Browsable(false)]
        public DocumentsDataTable Documents { get { return this.tableDocuments; } }
        
        [global::System.ComponentModel.Browsable(false)]
        public ClientGuidsDataTable ClientGuids { get { return this.tableClientGuids; } }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            directoryViewData cln = ((directoryViewData)(base.Clone()));
            cln.tableDocuments = ((DocumentsDataTable)(cln.Tables["Documents"]));
            cln.tableClientGuids = ((ClientGuidsDataTable)(cln.Tables["ClientGuids"]));
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "directoryViewData";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/directoryViewData.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableDocuments = new DocumentsDataTable();
            base.Tables.Add(this.tableDocuments);
            this.tableClientGuids = new ClientGuidsDataTable();
            base.Tables.Add(this.tableClientGuids);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class. Status holds the caption shown
        ///(for example "Checked Out"); State and DocumentMode hold the enum names.
        ///</summary>
        public partial class DocumentsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            public DocumentsDataTable() { this.TableName = "Documents"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            
            private void InitClass() {
                base.Columns.Add("Icon", typeof(int));
                base.Columns.Add("DisplayName", typeof(string));
                base.Columns.Add("Status", typeof(string));
                base.Columns.Add("ClassCode", typeof(int));
                base.Columns.Add("ClassName", typeof(string));
                base.Columns.Add("SubclassCode", typeof(int));
                base.Columns.Add("SubclassName", typeof(string));
                base.Columns.Add("Size", typeof(int));
                base.Columns.Add("CheckedOutUser", typeof(string));
                base.Columns.Add("CreatedUser", typeof(string));
                base.Columns.Add("LastModified", typeof(global::System.DateTime));
                base.Columns.Add("ModifiedUser", typeof(string));
                base.Columns.Add("IsPublished", typeof(bool));
                base.Columns.Add("Version", typeof(short));
                base.Columns.Add("OfficeId", typeof(int));
                base.Columns.Add("OfficeName", typeof(string));
                base.Columns.Add("OrganizationName", typeof(string));
                base.Columns.Add("ClientID", typeof(string));
                base.Columns.Add("ClientGuid", typeof(global::System.Guid));
                base.Columns.Add("ClientName", typeof(string));
                base.Columns.Add("DocumentId", typeof(int));
                base.Columns.Add("AssignedTo", typeof(string));
                base.Columns.Add("Comments", typeof(string));
                base.Columns.Add("Year", typeof(string));
                base.Columns.Add("TaskStatus", typeof(string));
                base.Columns.Add("ProjectID", typeof(string));
                base.Columns.Add("ProjectGuid", typeof(global::System.Guid));
                base.Columns.Add("Keywords", typeof(string));
                base.Columns.Add("IsPermanent", typeof(bool));
                base.Columns.Add("ExpirationDate", typeof(global::System.DateTime));
                base.Columns.Add("ExpectedCheckIn", typeof(global::System.DateTime));
                base.Columns.Add("CheckOutDays", typeof(int));
                base.Columns.Add("DocumentGuid", typeof(global::System.Guid));
                base.Columns.Add("DocumentMode", typeof(string));
                base.Columns.Add("DocumentPath", typeof(string));
                base.Columns.Add("DocumentUser", typeof(string));
                base.Columns.Add("FileName", typeof(string));
                base.Columns.Add("IsCaseware", typeof(bool));
                base.Columns.Add("State", typeof(string));
                base.Columns.Add("IsFolder", typeof(bool));
                base.Columns.Add("FolderID", typeof(int));
            }
            
            public DocumentsRow NewDocumentsRow() { return ((DocumentsRow)(this.NewRow())); }
            public void AddDocumentsRow(DocumentsRow row) { this.Rows.Add(row); }
            public virtual global::System.Collections.IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }
            protected override global::System.Data.DataTable CreateInstance() { return new DocumentsDataTable(); }
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) { return new DocumentsRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(DocumentsRow); }
        }
                /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ClientGuidsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            public ClientGuidsDataTable() { this.TableName = "ClientGuids"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            
            private void InitClass() {
                base.Columns.Add("ClientGuid", typeof(global::System.Guid));
                base.Columns.Add("ClientName", typeof(string));
                base.Columns.Add("ClientID", typeof(string));
                base.Columns.Add("OfficeID", typeof(int));
            }
            
            public ClientGuidsRow NewClientGuidsRow() { return ((ClientGuidsRow)(this.NewRow())); }
            public void AddClientGuidsRow(ClientGuidsRow row) { this.Rows.Add(row); }
            public virtual global::System.Collections.IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }
            protected override global::System.Data.DataTable CreateInstance() { return new ClientGuidsDataTable(); }
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) { return new ClientGuidsRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(ClientGuidsRow); }
        }
                /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class DocumentsRow : global::System.Data.DataRow {
            
            internal DocumentsRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            
            public int Icon { get { return ((int)(this["Icon"])); } set { this["Icon"] = value; } }
            public string DisplayName { get { return (this["DisplayName"] as string); } set { this["DisplayName"] = value; } }
            public string Status { get { return (this["Status"] as string); } set { this["Status"] = value; } }
            public int ClassCode { get { return ((int)(this["ClassCode"])); } set { this["ClassCode"] = value; } }
            public string ClassName { get { return (this["ClassName"] as string); } set { this["ClassName"] = value; } }
            public int SubclassCode { get { return ((int)(this["SubclassCode"])); } set { this["SubclassCode"] = value; } }
            public string SubclassName { get { return (this["SubclassName"] as string); } set { this["SubclassName"] = value; } }
            public int Size { get { return ((int)(this["Size"])); } set { this["Size"] = value; } }
            public string CheckedOutUser { get { return (this["CheckedOutUser"] as string); } set { this["CheckedOutUser"] = value; } }
            public string CreatedUser { get { return (this["CreatedUser"] as string); } set { this["CreatedUser"] = value; } }
            public global::System.DateTime LastModified { get { return ((global::System.DateTime)(this["LastModified"])); } set { this["LastModified"] = value; } }
            public string ModifiedUser { get { return (this["ModifiedUser"] as string); } set { this["ModifiedUser"] = value; } }
            public bool IsPublished { get { return ((bool)(this["IsPublished"])); } set { this["IsPublished"] = value; } }
            public short Version { get { return ((short)(this["Version"])); } set { this["Version"] = value; } }
            public int OfficeId { get { return ((int)(this["OfficeId"])); } set { this["OfficeId"] = value; } }
            public string OfficeName { get { return (this["OfficeName"] as string); } set { this["OfficeName"] = value; } }
            public string OrganizationName { get { return (this["OrganizationName"] as string); } set { this["OrganizationName"] = value; } }
            public string ClientID { get { return (this["ClientID"] as string); } set { this["ClientID"] = value; } }
            public global::System.Guid ClientGuid { get { return ((global::System.Guid)(this["ClientGuid"])); } set { this["ClientGuid"] = value; } }
            public string ClientName { get { return (this["ClientName"] as string); } set { this["ClientName"] = value; } }
            public int DocumentId { get { return ((int)(this["DocumentId"])); } set { this["DocumentId"] = value; } }
            public string AssignedTo { get { return (this["AssignedTo"] as string); } set { this["AssignedTo"] = value; } }
            public string Comments { get { return (this["Comments"] as string); } set { this["Comments"] = value; } }
            public string Year { get { return (this["Year"] as string); } set { this["Year"] = value; } }
            public string TaskStatus { get { return (this["TaskStatus"] as string); } set { this["TaskStatus"] = value; } }
            public string ProjectID { get { return (this["ProjectID"] as string); } set { this["ProjectID"] = value; } }
            public global::System.Guid ProjectGuid { get { return ((global::System.Guid)(this["ProjectGuid"])); } set { this["ProjectGuid"] = value; } }
            public string Keywords { get { return (this["Keywords"] as string); } set { this["Keywords"] = value; } }
            public bool IsPermanent { get { return ((bool)(this["IsPermanent"])); } set { this["IsPermanent"] = value; } }
            public global::System.DateTime ExpirationDate { get { return ((global::System.DateTime)(this["ExpirationDate"])); } set { this["ExpirationDate"] = value; } }
            public global::System.DateTime ExpectedCheckIn { get { return ((global::System.DateTime)(this["ExpectedCheckIn"])); } set { this["ExpectedCheckIn"] = value; } }
            public int CheckOutDays { get { return ((int)(this["CheckOutDays"])); } set { this["CheckOutDays"] = value; } }
            public global::System.Guid DocumentGuid { get { return ((global::System.Guid)(this["DocumentGuid"])); } set { this["DocumentGuid"] = value; } }
            public string DocumentMode { get { return (this["DocumentMode"] as string); } set { this["DocumentMode"] = value; } }
            public string DocumentPath { get { return (this["DocumentPath"] as string); } set { this["DocumentPath"] = value; } }
            public string DocumentUser { get { return (this["DocumentUser"] as string); } set { this["DocumentUser"] = value; } }
            public string FileName { get { return (this["FileName"] as string); } set { this["FileName"] = value; } }
            public bool IsCaseware { get { return ((bool)(this["IsCaseware"])); } set { this["IsCaseware"] = value; } }
            public string State { get { return (this["State"] as string); } set { this["State"] = value; } }
            public bool IsFolder { get { return ((bool)(this["IsFolder"])); } set { this["IsFolder"] = value; } }
            public int FolderID { get { return ((int)(this["FolderID"])); } set { this["FolderID"] = value; } }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ClientGuidsRow : global::System.Data.DataRow {
            
            internal ClientGuidsRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            
            public global::System.Guid ClientGuid { get { return ((global::System.Guid)(this["ClientGuid"])); } set { this["ClientGuid"] = value; } }
            public string ClientName { get { return (this["ClientName"] as string); } set { this["ClientName"] = value; } }
            public string ClientID { get { return (this["ClientID"] as string); } set { this["ClientID"] = value; } }
            public int OfficeID { get { return ((int)(this["OfficeID"])); } set { this["OfficeID"] = value; } }
        }
    }
}

#pragma warning restore 1591
