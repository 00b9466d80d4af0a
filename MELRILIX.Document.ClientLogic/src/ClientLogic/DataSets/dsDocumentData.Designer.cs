#pragma warning disable 1591

namespace MELRILIX.Document.ClientLogic.DataSets {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///The documents whose synchronization failed, one MetadataEntity row per document with the
    ///error message, for the synchronize dialog's grid.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlRootAttribute("dsDocumentData")]
    public partial class dsDocumentData : global::System.Data.DataSet {
        
        private MetadataEntityDataTable tableMetadataEntity;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dsDocumentData() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.ComponentModel.Browsable(false)]
        public MetadataEntityDataTable MetadataEntity { get { return this.tableMetadataEntity; } }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            dsDocumentData cln = ((dsDocumentData)(base.Clone()));
            cln.tableMetadataEntity = ((MetadataEntityDataTable)(cln.Tables["MetadataEntity"]));
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "dsDocumentData";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/dsDocumentData.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableMetadataEntity = new MetadataEntityDataTable();
            base.Tables.Add(this.tableMetadataEntity);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class. The guids are kept as text, Status
        ///and State as the int values of DocumentStatus and DocumentState.
        ///</summary>
        public partial class MetadataEntityDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            public MetadataEntityDataTable() { this.TableName = "MetadataEntity"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            
            private void InitClass() {
                base.Columns.Add("AccountId", typeof(int));
                base.Columns.Add("FirmName", typeof(string));
                base.Columns.Add("DocumentGuid", typeof(string));
                base.Columns.Add("OfficeId", typeof(int));
                base.Columns.Add("OfficeName", typeof(string));
                base.Columns.Add("OrganizationCode", typeof(string));
                base.Columns.Add("OrganizationName", typeof(string));
                base.Columns.Add("ClientGuid", typeof(string));
                base.Columns.Add("ClientId", typeof(string));
                base.Columns.Add("ClientName", typeof(string));
                base.Columns.Add("HasPortal", typeof(bool));
                base.Columns.Add("ProjectGuid", typeof(string));
                base.Columns.Add("ProjectId", typeof(string));
                base.Columns.Add("ProjectName", typeof(string));
                base.Columns.Add("ProjectBudgetEndDate", typeof(global::System.DateTime));
                base.Columns.Add("DocumentPath", typeof(string));
                base.Columns.Add("FileName", typeof(string));
                base.Columns.Add("DisplayName", typeof(string));
                base.Columns.Add("Version", typeof(short));
                base.Columns.Add("Emails", typeof(string));
                base.Columns.Add("ClassCode", typeof(int));
                base.Columns.Add("ClassName", typeof(string));
                base.Columns.Add("SubclassCode", typeof(int));
                base.Columns.Add("SubclassName", typeof(string));
                base.Columns.Add("ExpirationDate", typeof(global::System.DateTime));
                base.Columns.Add("ExpectedReturn", typeof(global::System.DateTime));
                base.Columns.Add("Keywords", typeof(string));
                base.Columns.Add("Description", typeof(string));
                base.Columns.Add("Year", typeof(string));
                base.Columns.Add("Status", typeof(int));
                base.Columns.Add("CreatedUser", typeof(string));
                base.Columns.Add("CreatedDate", typeof(global::System.DateTime));
                base.Columns.Add("ModifiedUser", typeof(string));
                base.Columns.Add("LastModified", typeof(global::System.DateTime));
                base.Columns.Add("CheckedoutUser", typeof(string));
                base.Columns.Add("CheckedoutDate", typeof(global::System.DateTime));
                base.Columns.Add("State", typeof(int));
                base.Columns.Add("UploadFlag", typeof(bool));
                base.Columns.Add("IsPublished", typeof(bool));
                base.Columns.Add("LastDownloaded", typeof(global::System.DateTime));
                base.Columns.Add("PublishArea", typeof(string));
                base.Columns.Add("CabinetCode", typeof(int));
                base.Columns.Add("FolderCode", typeof(int));
                base.Columns.Add("PublishComments", typeof(string));
                base.Columns.Add("Size", typeof(int));
                base.Columns.Add("DirectoryCode", typeof(int));
                base.Columns.Add("ErrorMessage", typeof(string));
                base.Columns.Add("SourceFilename", typeof(string));
            }
            
            public MetadataEntityRow NewMetadataEntityRow() { return ((MetadataEntityRow)(this.NewRow())); }
            public void AddMetadataEntityRow(MetadataEntityRow row) { this.Rows.Add(row); }
            public virtual global::System.Collections.IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }
            protected override global::System.Data.DataTable CreateInstance() { return new MetadataEntityDataTable(); }
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) { return new MetadataEntityRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(MetadataEntityRow); }
        }
                /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class MetadataEntityRow : global::System.Data.DataRow {
            
            internal MetadataEntityRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            
            public int AccountId { get { return ((int)(this["AccountId"])); } set { this["AccountId"] = value; } }
            public string FirmName { get { return (this["FirmName"] as string); } set { this["FirmName"] = value; } }
            public string DocumentGuid { get { return (this["DocumentGuid"] as string); } set { this["DocumentGuid"] = value; } }
            public int OfficeId { get { return ((int)(this["OfficeId"])); } set { this["OfficeId"] = value; } }
            public string OfficeName { get { return (this["OfficeName"] as string); } set { this["OfficeName"] = value; } }
            public string OrganizationCode { get { return (this["OrganizationCode"] as string); } set { this["OrganizationCode"] = value; } }
            public string OrganizationName { get { return (this["OrganizationName"] as string); } set { this["OrganizationName"] = value; } }
            public string ClientGuid { get { return (this["ClientGuid"] as string); } set { this["ClientGuid"] = value; } }
            public string ClientId { get { return (this["ClientId"] as string); } set { this["ClientId"] = value; } }
            public string ClientName { get { return (this["ClientName"] as string); } set { this["ClientName"] = value; } }
            public bool HasPortal { get { return ((bool)(this["HasPortal"])); } set { this["HasPortal"] = value; } }
            public string ProjectGuid { get { return (this["ProjectGuid"] as string); } set { this["ProjectGuid"] = value; } }
            public string ProjectId { get { return (this["ProjectId"] as string); } set { this["ProjectId"] = value; } }
            public string ProjectName { get { return (this["ProjectName"] as string); } set { this["ProjectName"] = value; } }
            public global::System.DateTime ProjectBudgetEndDate { get { return ((global::System.DateTime)(this["ProjectBudgetEndDate"])); } set { this["ProjectBudgetEndDate"] = value; } }
            public string DocumentPath { get { return (this["DocumentPath"] as string); } set { this["DocumentPath"] = value; } }
            public string FileName { get { return (this["FileName"] as string); } set { this["FileName"] = value; } }
            public string DisplayName { get { return (this["DisplayName"] as string); } set { this["DisplayName"] = value; } }
            public short Version { get { return ((short)(this["Version"])); } set { this["Version"] = value; } }
            public string Emails { get { return (this["Emails"] as string); } set { this["Emails"] = value; } }
            public int ClassCode { get { return ((int)(this["ClassCode"])); } set { this["ClassCode"] = value; } }
            public string ClassName { get { return (this["ClassName"] as string); } set { this["ClassName"] = value; } }
            public int SubclassCode { get { return ((int)(this["SubclassCode"])); } set { this["SubclassCode"] = value; } }
            public string SubclassName { get { return (this["SubclassName"] as string); } set { this["SubclassName"] = value; } }
            public global::System.DateTime ExpirationDate { get { return ((global::System.DateTime)(this["ExpirationDate"])); } set { this["ExpirationDate"] = value; } }
            public global::System.DateTime ExpectedReturn { get { return ((global::System.DateTime)(this["ExpectedReturn"])); } set { this["ExpectedReturn"] = value; } }
            public string Keywords { get { return (this["Keywords"] as string); } set { this["Keywords"] = value; } }
            public string Description { get { return (this["Description"] as string); } set { this["Description"] = value; } }
            public string Year { get { return (this["Year"] as string); } set { this["Year"] = value; } }
            public int Status { get { return ((int)(this["Status"])); } set { this["Status"] = value; } }
            public string CreatedUser { get { return (this["CreatedUser"] as string); } set { this["CreatedUser"] = value; } }
            public global::System.DateTime CreatedDate { get { return ((global::System.DateTime)(this["CreatedDate"])); } set { this["CreatedDate"] = value; } }
            public string ModifiedUser { get { return (this["ModifiedUser"] as string); } set { this["ModifiedUser"] = value; } }
            public global::System.DateTime LastModified { get { return ((global::System.DateTime)(this["LastModified"])); } set { this["LastModified"] = value; } }
            public string CheckedoutUser { get { return (this["CheckedoutUser"] as string); } set { this["CheckedoutUser"] = value; } }
            public global::System.DateTime CheckedoutDate { get { return ((global::System.DateTime)(this["CheckedoutDate"])); } set { this["CheckedoutDate"] = value; } }
            public int State { get { return ((int)(this["State"])); } set { this["State"] = value; } }
            public bool UploadFlag { get { return ((bool)(this["UploadFlag"])); } set { this["UploadFlag"] = value; } }
            public bool IsPublished { get { return ((bool)(this["IsPublished"])); } set { this["IsPublished"] = value; } }
            public global::System.DateTime LastDownloaded { get { return ((global::System.DateTime)(this["LastDownloaded"])); } set { this["LastDownloaded"] = value; } }
            public string PublishArea { get { return (this["PublishArea"] as string); } set { this["PublishArea"] = value; } }
            public int CabinetCode { get { return ((int)(this["CabinetCode"])); } set { this["CabinetCode"] = value; } }
            public int FolderCode { get { return ((int)(this["FolderCode"])); } set { this["FolderCode"] = value; } }
            public string PublishComments { get { return (this["PublishComments"] as string); } set { this["PublishComments"] = value; } }
            public int Size { get { return ((int)(this["Size"])); } set { this["Size"] = value; } }
            public int DirectoryCode { get { return ((int)(this["DirectoryCode"])); } set { this["DirectoryCode"] = value; } }
            public string ErrorMessage { get { return (this["ErrorMessage"] as string); } set { this["ErrorMessage"] = value; } }
            public string SourceFilename { get { return (this["SourceFilename"] as string); } set { this["SourceFilename"] = value; } }
        }
    }
}

#pragma warning restore 1591
