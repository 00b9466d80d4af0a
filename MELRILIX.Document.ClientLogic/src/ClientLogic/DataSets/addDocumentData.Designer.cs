namespace MELRILIX.Document.ClientLogic.DataSets {
    using System;
    using System.Data;
    using System.Xml.Serialization;
    public partial class addDocumentData : DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class RemovedFileMetadataDataTable : DataTable, System.Collections.IEnumerable {
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RemovedFileMetadataRow AddRemovedFileMetadataRow(string AccountId, int CabinetCode, System.DateTime CheckedoutDate, string CheckedoutUser, int ClassCode, string ClassName, string ClientGuid, string ClientId, string ClientName, System.DateTime CreatedDate, string CreatedUser, string Description, int DirectoryCode, string DisplayName, string DocumentGuid, string DocumentPath, string Emails, System.DateTime ExpectedReturn, System.DateTime ExpirationDate, string FileName, string FirmName, int FolderCode, bool HasPortal, bool IsCaseware, bool IsPublished, string Keywords, System.DateTime LastDownloaded, string LastModified, string ModifiedUser, int OfficeId, string OfficeName, string OrganizationCode, string OrganizationName, System.DateTime ProjectBudgetEndDate, string ProjectGuid, string ProjectId, string ProjectName, string PublishArea, string PublishComments, int Size, string SourceFileName, string State, string Status, int SubclassCode, string SubclassName, bool UploadFlag, short Version, string ParentID, string Year, string AddDocumentAction, bool IsPermanent, string ParentFileID) {
                RemovedFileMetadataRow rowRemovedFileMetadataRow = ((RemovedFileMetadataRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        AccountId,
                        CabinetCode,
                        CheckedoutDate,
                        CheckedoutUser,
                        ClassCode,
                        ClassName,
                        ClientGuid,
                        ClientId,
                        ClientName,
                        CreatedDate,
                        CreatedUser,
                        Description,
                        DirectoryCode,
                        DisplayName,
                        DocumentGuid,
                        DocumentPath,
                        Emails,
                        ExpectedReturn,
                        ExpirationDate,
                        FileName,
                        FirmName,
                        FolderCode,
                        HasPortal,
                        IsCaseware,
                        IsPublished,
                        Keywords,
                        LastDownloaded,
                        LastModified,
                        ModifiedUser,
                        OfficeId,
                        OfficeName,
                        OrganizationCode,
                        OrganizationName,
                        ProjectBudgetEndDate,
                        ProjectGuid,
                        ProjectId,
                        ProjectName,
                        PublishArea,
                        PublishComments,
                        Size,
                        SourceFileName,
                        State,
                        Status,
                        SubclassCode,
                        SubclassName,
                        UploadFlag,
                        Version,
                        ParentID,
                        Year,
                        AddDocumentAction,
                        IsPermanent,
                        ParentFileID};
                rowRemovedFileMetadataRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowRemovedFileMetadataRow);
                return rowRemovedFileMetadataRow;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                RemovedFileMetadataDataTable cln = ((RemovedFileMetadataDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new RemovedFileMetadataDataTable();
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnAccountId = base.Columns["AccountId"];
                this.columnCabinetCode = base.Columns["CabinetCode"];
                this.columnCheckedoutDate = base.Columns["CheckedoutDate"];
                this.columnCheckedoutUser = base.Columns["CheckedoutUser"];
                this.columnClassCode = base.Columns["ClassCode"];
                this.columnClassName = base.Columns["ClassName"];
                this.columnClientGuid = base.Columns["ClientGuid"];
                this.columnClientId = base.Columns["ClientId"];
                this.columnClientName = base.Columns["ClientName"];
                this.columnCreatedDate = base.Columns["CreatedDate"];
                this.columnCreatedUser = base.Columns["CreatedUser"];
                this.columnDescription = base.Columns["Description"];
                this.columnDirectoryCode = base.Columns["DirectoryCode"];
                this.columnDisplayName = base.Columns["DisplayName"];
                this.columnDocumentGuid = base.Columns["DocumentGuid"];
                this.columnDocumentPath = base.Columns["DocumentPath"];
                this.columnEmails = base.Columns["Emails"];
                this.columnExpectedReturn = base.Columns["ExpectedReturn"];
                this.columnExpirationDate = base.Columns["ExpirationDate"];
                this.columnFileName = base.Columns["FileName"];
                this.columnFirmName = base.Columns["FirmName"];
                this.columnFolderCode = base.Columns["FolderCode"];
                this.columnHasPortal = base.Columns["HasPortal"];
                this.columnIsCaseware = base.Columns["IsCaseware"];
                this.columnIsPublished = base.Columns["IsPublished"];
                this.columnKeywords = base.Columns["Keywords"];
                this.columnLastDownloaded = base.Columns["LastDownloaded"];
                this.columnLastModified = base.Columns["LastModified"];
                this.columnModifiedUser = base.Columns["ModifiedUser"];
                this.columnOfficeId = base.Columns["OfficeId"];
                this.columnOfficeName = base.Columns["OfficeName"];
                this.columnOrganizationCode = base.Columns["OrganizationCode"];
                this.columnOrganizationName = base.Columns["OrganizationName"];
                this.columnProjectBudgetEndDate = base.Columns["ProjectBudgetEndDate"];
                this.columnProjectGuid = base.Columns["ProjectGuid"];
                this.columnProjectId = base.Columns["ProjectId"];
                this.columnProjectName = base.Columns["ProjectName"];
                this.columnPublishArea = base.Columns["PublishArea"];
                this.columnPublishComments = base.Columns["PublishComments"];
                this.columnSize = base.Columns["Size"];
                this.columnSourceFileName = base.Columns["SourceFileName"];
                this.columnState = base.Columns["State"];
                this.columnStatus = base.Columns["Status"];
                this.columnSubclassCode = base.Columns["SubclassCode"];
                this.columnSubclassName = base.Columns["SubclassName"];
                this.columnUploadFlag = base.Columns["UploadFlag"];
                this.columnVersion = base.Columns["Version"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnYear = base.Columns["Year"];
                this.columnAddDocumentAction = base.Columns["AddDocumentAction"];
                this.columnIsPermanent = base.Columns["IsPermanent"];
                this.columnParentFileID = base.Columns["ParentFileID"];
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnAccountId = new DataColumn("AccountId", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnAccountId);
                this.columnCabinetCode = new DataColumn("CabinetCode", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnCabinetCode);
                this.columnCheckedoutDate = new DataColumn("CheckedoutDate", typeof(System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckedoutDate);
                this.columnCheckedoutUser = new DataColumn("CheckedoutUser", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckedoutUser);
                this.columnClassCode = new DataColumn("ClassCode", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnClassCode);
                this.columnClassName = new DataColumn("ClassName", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnClassName);
                this.columnClientGuid = new DataColumn("ClientGuid", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnClientGuid);
                this.columnClientId = new DataColumn("ClientId", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnClientId);
                this.columnClientName = new DataColumn("ClientName", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnClientName);
                this.columnCreatedDate = new DataColumn("CreatedDate", typeof(System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedDate);
                this.columnCreatedUser = new DataColumn("CreatedUser", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedUser);
                this.columnDescription = new DataColumn("Description", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnDescription);
                this.columnDirectoryCode = new DataColumn("DirectoryCode", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnDirectoryCode);
                this.columnDisplayName = new DataColumn("DisplayName", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnDisplayName);
                this.columnDocumentGuid = new DataColumn("DocumentGuid", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnDocumentGuid);
                this.columnDocumentPath = new DataColumn("DocumentPath", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnDocumentPath);
                this.columnEmails = new DataColumn("Emails", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmails);
                this.columnExpectedReturn = new DataColumn("ExpectedReturn", typeof(System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnExpectedReturn);
                this.columnExpirationDate = new DataColumn("ExpirationDate", typeof(System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnExpirationDate);
                this.columnFileName = new DataColumn("FileName", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnFileName);
                this.columnFirmName = new DataColumn("FirmName", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnFirmName);
                this.columnFolderCode = new DataColumn("FolderCode", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnFolderCode);
                this.columnHasPortal = new DataColumn("HasPortal", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnHasPortal);
                this.columnIsCaseware = new DataColumn("IsCaseware", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsCaseware);
                this.columnIsPublished = new DataColumn("IsPublished", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsPublished);
                this.columnKeywords = new DataColumn("Keywords", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnKeywords);
                this.columnLastDownloaded = new DataColumn("LastDownloaded", typeof(System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastDownloaded);
                this.columnLastModified = new DataColumn("LastModified", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastModified);
                this.columnModifiedUser = new DataColumn("ModifiedUser", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedUser);
                this.columnOfficeId = new DataColumn("OfficeId", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnOfficeId);
                this.columnOfficeName = new DataColumn("OfficeName", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnOfficeName);
                this.columnOrganizationCode = new DataColumn("OrganizationCode", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnOrganizationCode);
                this.columnOrganizationName = new DataColumn("OrganizationName", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnOrganizationName);
                this.columnProjectBudgetEndDate = new DataColumn("ProjectBudgetEndDate", typeof(System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnProjectBudgetEndDate);
                this.columnProjectGuid = new DataColumn("ProjectGuid", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnProjectGuid);
                this.columnProjectId = new DataColumn("ProjectId", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnProjectId);
                this.columnProjectName = new DataColumn("ProjectName", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnProjectName);
                this.columnPublishArea = new DataColumn("PublishArea", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPublishArea);
                this.columnPublishComments = new DataColumn("PublishComments", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPublishComments);
                this.columnSize = new DataColumn("Size", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSize);
                this.columnSourceFileName = new DataColumn("SourceFileName", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSourceFileName);
                this.columnState = new DataColumn("State", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnState);
                this.columnStatus = new DataColumn("Status", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnStatus);
                this.columnSubclassCode = new DataColumn("SubclassCode", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSubclassCode);
                this.columnSubclassName = new DataColumn("SubclassName", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSubclassName);
                this.columnUploadFlag = new DataColumn("UploadFlag", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnUploadFlag);
                this.columnVersion = new DataColumn("Version", typeof(short), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnVersion);
                this.columnParentID = new DataColumn("ParentID", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnParentID);
                this.columnYear = new DataColumn("Year", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnYear);
                this.columnAddDocumentAction = new DataColumn("AddDocumentAction", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnAddDocumentAction);
                this.columnIsPermanent = new DataColumn("IsPermanent", typeof(bool), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsPermanent);
                this.columnParentFileID = new DataColumn("ParentFileID", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnParentFileID);
                this.columnParentID.AllowDBNull = false;
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RemovedFileMetadataRow NewRemovedFileMetadataRow() {
                return ((RemovedFileMetadataRow)(this.NewRow()));
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new RemovedFileMetadataRow(builder);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(RemovedFileMetadataRow);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.RemovedFileMetadataRowChanged != null)) {
                    this.RemovedFileMetadataRowChanged(this, new RemovedFileMetadataRowChangeEvent(((RemovedFileMetadataRow)(e.Row)), e.Action));
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.RemovedFileMetadataRowChanging != null)) {
                    this.RemovedFileMetadataRowChanging(this, new RemovedFileMetadataRowChangeEvent(((RemovedFileMetadataRow)(e.Row)), e.Action));
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.RemovedFileMetadataRowDeleted != null)) {
                    this.RemovedFileMetadataRowDeleted(this, new RemovedFileMetadataRowChangeEvent(((RemovedFileMetadataRow)(e.Row)), e.Action));
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.RemovedFileMetadataRowDeleting != null)) {
                    this.RemovedFileMetadataRowDeleting(this, new RemovedFileMetadataRowChangeEvent(((RemovedFileMetadataRow)(e.Row)), e.Action));
                }
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveRemovedFileMetadataRow(RemovedFileMetadataRow row) {
                this.Rows.Remove(row);
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(System.Xml.Schema.XmlSchemaSet xs) {
                System.Xml.Schema.XmlSchemaComplexType type = new System.Xml.Schema.XmlSchemaComplexType();
                System.Xml.Schema.XmlSchemaSequence sequence = new System.Xml.Schema.XmlSchemaSequence();
                addDocumentData ds = new addDocumentData();
                System.Xml.Schema.XmlSchemaAny any1 = new System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                System.Xml.Schema.XmlSchemaAny any2 = new System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                System.Xml.Schema.XmlSchemaAttribute attribute1 = new System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                System.Xml.Schema.XmlSchemaAttribute attribute2 = new System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "RemovedFileMetadataDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    System.IO.MemoryStream s1 = new System.IO.MemoryStream();
                    System.IO.MemoryStream s2 = new System.IO.MemoryStream();
                    try {
                        System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [Serializable()]
        [XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class PublishedFileDataDataTable : DataTable, System.Collections.IEnumerable {
            private DataColumn columnCabinetCode;
            
            private DataColumn columnCabinetName;
            
            private DataColumn columnParentID;
            
            private DataColumn columnFolderCode;
            
            private DataColumn columnFolderName;
            
            private DataColumn columnPublishArea;
            
            private DataColumn columnParentFileID;
            
            private DataColumn columnDisplayName;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PublishedFileDataDataTable() {
                this.TableName = "PublishedFileData";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PublishedFileDataDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected PublishedFileDataDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn CabinetCodeColumn {
                get {
                    return this.columnCabinetCode;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn CabinetNameColumn {
                get {
                    return this.columnCabinetName;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ParentIDColumn {
                get {
                    return this.columnParentID;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn FolderCodeColumn {
                get {
                    return this.columnFolderCode;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn FolderNameColumn {
                get {
                    return this.columnFolderName;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn PublishAreaColumn {
                get {
                    return this.columnPublishArea;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ParentFileIDColumn {
                get {
                    return this.columnParentFileID;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn DisplayNameColumn {
                get {
                    return this.columnDisplayName;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PublishedFileDataRow this[int index] {
                get {
                    return ((PublishedFileDataRow)(this.Rows[index]));
                }
            }
            
            public event PublishedFileDataRowChangeEventHandler PublishedFileDataRowChanging;
            
            public event PublishedFileDataRowChangeEventHandler PublishedFileDataRowChanged;
            
            public event PublishedFileDataRowChangeEventHandler PublishedFileDataRowDeleting;
            
            public event PublishedFileDataRowChangeEventHandler PublishedFileDataRowDeleted;
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddPublishedFileDataRow(PublishedFileDataRow row) {
                this.Rows.Add(row);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PublishedFileDataRow AddPublishedFileDataRow(string CabinetCode, string CabinetName, string ParentID, string FolderCode, string FolderName, string PublishArea, int ParentFileID, string DisplayName) {
                PublishedFileDataRow rowPublishedFileDataRow = ((PublishedFileDataRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        CabinetCode,
                        CabinetName,
                        ParentID,
                        FolderCode,
                        FolderName,
                        PublishArea,
                        ParentFileID,
                        DisplayName};
                rowPublishedFileDataRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowPublishedFileDataRow);
                return rowPublishedFileDataRow;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                PublishedFileDataDataTable cln = ((PublishedFileDataDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new PublishedFileDataDataTable();
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnCabinetCode = base.Columns["CabinetCode"];
                this.columnCabinetName = base.Columns["CabinetName"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnFolderCode = base.Columns["FolderCode"];
                this.columnFolderName = base.Columns["FolderName"];
                this.columnPublishArea = base.Columns["PublishArea"];
                this.columnParentFileID = base.Columns["ParentFileID"];
                this.columnDisplayName = base.Columns["DisplayName"];
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnCabinetCode = new DataColumn("CabinetCode", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnCabinetCode);
                this.columnCabinetName = new DataColumn("CabinetName", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnCabinetName);
                this.columnParentID = new DataColumn("ParentID", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnParentID);
                this.columnFolderCode = new DataColumn("FolderCode", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnFolderCode);
                this.columnFolderName = new DataColumn("FolderName", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnFolderName);
                this.columnPublishArea = new DataColumn("PublishArea", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnPublishArea);
                this.columnParentFileID = new DataColumn("ParentFileID", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnParentFileID);
                this.columnDisplayName = new DataColumn("DisplayName", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnDisplayName);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PublishedFileDataRow NewPublishedFileDataRow() {
                return ((PublishedFileDataRow)(this.NewRow()));
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new PublishedFileDataRow(builder);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(PublishedFileDataRow);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.PublishedFileDataRowChanged != null)) {
                    this.PublishedFileDataRowChanged(this, new PublishedFileDataRowChangeEvent(((PublishedFileDataRow)(e.Row)), e.Action));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.PublishedFileDataRowChanging != null)) {
                    this.PublishedFileDataRowChanging(this, new PublishedFileDataRowChangeEvent(((PublishedFileDataRow)(e.Row)), e.Action));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.PublishedFileDataRowDeleted != null)) {
                    this.PublishedFileDataRowDeleted(this, new PublishedFileDataRowChangeEvent(((PublishedFileDataRow)(e.Row)), e.Action));
                }
            }
        }
    }
}
