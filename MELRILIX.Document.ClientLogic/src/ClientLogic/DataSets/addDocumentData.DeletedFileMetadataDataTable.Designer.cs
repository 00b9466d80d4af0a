#pragma warning disable 1591

namespace MELRILIX.Document.ClientLogic.DataSets {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class addDocumentData : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class DeletedFileMetadataDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OrganizationCodeColumn {
                get {
                    return this.columnOrganizationCode;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OrganizationNameColumn {
                get {
                    return this.columnOrganizationName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ProjectBudgetEndDateColumn {
                get {
                    return this.columnProjectBudgetEndDate;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ProjectGuidColumn {
                get {
                    return this.columnProjectGuid;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ProjectIdColumn {
                get {
                    return this.columnProjectId;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ProjectNameColumn {
                get {
                    return this.columnProjectName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PublishAreaColumn {
                get {
                    return this.columnPublishArea;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PublishCommentsColumn {
                get {
                    return this.columnPublishComments;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SizeColumn {
                get {
                    return this.columnSize;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SourceFileNameColumn {
                get {
                    return this.columnSourceFileName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StateColumn {
                get {
                    return this.columnState;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StatusColumn {
                get {
                    return this.columnStatus;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SubclassCodeColumn {
                get {
                    return this.columnSubclassCode;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SubclassNameColumn {
                get {
                    return this.columnSubclassName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TypeNameColumn {
                get {
                    return this.columnTypeName;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UploadFlagColumn {
                get {
                    return this.columnUploadFlag;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn VersionColumn {
                get {
                    return this.columnVersion;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn YearColumn {
                get {
                    return this.columnYear;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ParentIDColumn {
                get {
                    return this.columnParentID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AddDocumentActionColumn {
                get {
                    return this.columnAddDocumentAction;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsPermanentColumn {
                get {
                    return this.columnIsPermanent;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DeletedFileMetadataRow this[int index] {
                get {
                    return ((DeletedFileMetadataRow)(this.Rows[index]));
                }
            }

            public event DeletedFileMetadataRowChangeEventHandler DeletedFileMetadataRowChanging;

            public event DeletedFileMetadataRowChangeEventHandler DeletedFileMetadataRowChanged;

            public event DeletedFileMetadataRowChangeEventHandler DeletedFileMetadataRowDeleting;

            public event DeletedFileMetadataRowChangeEventHandler DeletedFileMetadataRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddDeletedFileMetadataRow(DeletedFileMetadataRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DeletedFileMetadataRow AddDeletedFileMetadataRow(string AccountId, int CabinetCode, System.DateTime CheckedoutDate, string CheckedoutUser, int ClassCode, string ClassName, string ClientGuid, string ClientId, string ClientName, System.DateTime CreatedDate, string CreatedUser, string Description, int DirectoryCode, string DisplayName, string DocumentGuid, string DocumentPath, string Emails, System.DateTime ExpectedReturn, System.DateTime ExpirationDate, string FileName, string FirmName, int FolderCode, bool HasPortal, bool IsCaseware, bool IsPublished, string Keywords, System.DateTime LastDownloaded, string LastModified, string ModifiedUser, int OfficeId, string OfficeName, string OrganizationCode, string OrganizationName, System.DateTime ProjectBudgetEndDate, string ProjectGuid, string ProjectId, string ProjectName, string PublishArea, string PublishComments, int Size, string SourceFileName, string State, string Status, int SubclassCode, string SubclassName, string TypeName, bool UploadFlag, short Version, string Year, string ParentID, string AddDocumentAction, bool IsPermanent) {
                DeletedFileMetadataRow rowDeletedFileMetadataRow = ((DeletedFileMetadataRow)(this.NewRow()));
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
                        TypeName,
                        UploadFlag,
                        Version,
                        Year,
                        ParentID,
                        AddDocumentAction,
                        IsPermanent};
                rowDeletedFileMetadataRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowDeletedFileMetadataRow);
                return rowDeletedFileMetadataRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                DeletedFileMetadataDataTable cln = ((DeletedFileMetadataDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new DeletedFileMetadataDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
                this.columnTypeName = base.Columns["TypeName"];
                this.columnUploadFlag = base.Columns["UploadFlag"];
                this.columnVersion = base.Columns["Version"];
                this.columnYear = base.Columns["Year"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnAddDocumentAction = base.Columns["AddDocumentAction"];
                this.columnIsPermanent = base.Columns["IsPermanent"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnAccountId = new global::System.Data.DataColumn("AccountId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAccountId);
                this.columnCabinetCode = new global::System.Data.DataColumn("CabinetCode", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCabinetCode);
                this.columnCheckedoutDate = new global::System.Data.DataColumn("CheckedoutDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckedoutDate);
                this.columnCheckedoutUser = new global::System.Data.DataColumn("CheckedoutUser", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCheckedoutUser);
                this.columnClassCode = new global::System.Data.DataColumn("ClassCode", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnClassCode);
                this.columnClassName = new global::System.Data.DataColumn("ClassName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnClassName);
                this.columnClientGuid = new global::System.Data.DataColumn("ClientGuid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnClientGuid);
                this.columnClientId = new global::System.Data.DataColumn("ClientId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnClientId);
                this.columnClientName = new global::System.Data.DataColumn("ClientName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnClientName);
                this.columnCreatedDate = new global::System.Data.DataColumn("CreatedDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedDate);
                this.columnCreatedUser = new global::System.Data.DataColumn("CreatedUser", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatedUser);
                this.columnDescription = new global::System.Data.DataColumn("Description", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDescription);
                this.columnDirectoryCode = new global::System.Data.DataColumn("DirectoryCode", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDirectoryCode);
                this.columnDisplayName = new global::System.Data.DataColumn("DisplayName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDisplayName);
                this.columnDocumentGuid = new global::System.Data.DataColumn("DocumentGuid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDocumentGuid);
                this.columnDocumentPath = new global::System.Data.DataColumn("DocumentPath", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDocumentPath);
                this.columnEmails = new global::System.Data.DataColumn("Emails", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEmails);
                this.columnExpectedReturn = new global::System.Data.DataColumn("ExpectedReturn", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExpectedReturn);
                this.columnExpirationDate = new global::System.Data.DataColumn("ExpirationDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExpirationDate);
                this.columnFileName = new global::System.Data.DataColumn("FileName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFileName);
                this.columnFirmName = new global::System.Data.DataColumn("FirmName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFirmName);
                this.columnFolderCode = new global::System.Data.DataColumn("FolderCode", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFolderCode);
                this.columnHasPortal = new global::System.Data.DataColumn("HasPortal", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHasPortal);
                this.columnIsCaseware = new global::System.Data.DataColumn("IsCaseware", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsCaseware);
                this.columnIsPublished = new global::System.Data.DataColumn("IsPublished", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsPublished);
                this.columnKeywords = new global::System.Data.DataColumn("Keywords", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKeywords);
                this.columnLastDownloaded = new global::System.Data.DataColumn("LastDownloaded", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastDownloaded);
                this.columnLastModified = new global::System.Data.DataColumn("LastModified", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastModified);
                this.columnModifiedUser = new global::System.Data.DataColumn("ModifiedUser", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnModifiedUser);
                this.columnOfficeId = new global::System.Data.DataColumn("OfficeId", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOfficeId);
                this.columnOfficeName = new global::System.Data.DataColumn("OfficeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOfficeName);
                this.columnOrganizationCode = new global::System.Data.DataColumn("OrganizationCode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOrganizationCode);
                this.columnOrganizationName = new global::System.Data.DataColumn("OrganizationName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOrganizationName);
                this.columnProjectBudgetEndDate = new global::System.Data.DataColumn("ProjectBudgetEndDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProjectBudgetEndDate);
                this.columnProjectGuid = new global::System.Data.DataColumn("ProjectGuid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProjectGuid);
                this.columnProjectId = new global::System.Data.DataColumn("ProjectId", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProjectId);
                this.columnProjectName = new global::System.Data.DataColumn("ProjectName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProjectName);
                this.columnPublishArea = new global::System.Data.DataColumn("PublishArea", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPublishArea);
                this.columnPublishComments = new global::System.Data.DataColumn("PublishComments", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPublishComments);
                this.columnSize = new global::System.Data.DataColumn("Size", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSize);
                this.columnSourceFileName = new global::System.Data.DataColumn("SourceFileName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSourceFileName);
                this.columnState = new global::System.Data.DataColumn("State", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnState);
                this.columnStatus = new global::System.Data.DataColumn("Status", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStatus);
                this.columnSubclassCode = new global::System.Data.DataColumn("SubclassCode", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSubclassCode);
                this.columnSubclassName = new global::System.Data.DataColumn("SubclassName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSubclassName);
                this.columnTypeName = new global::System.Data.DataColumn("TypeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTypeName);
                this.columnUploadFlag = new global::System.Data.DataColumn("UploadFlag", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUploadFlag);
                this.columnVersion = new global::System.Data.DataColumn("Version", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVersion);
                this.columnYear = new global::System.Data.DataColumn("Year", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnYear);
                this.columnParentID = new global::System.Data.DataColumn("ParentID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParentID);
                this.columnAddDocumentAction = new global::System.Data.DataColumn("AddDocumentAction", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAddDocumentAction);
                this.columnIsPermanent = new global::System.Data.DataColumn("IsPermanent", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsPermanent);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DeletedFileMetadataRow NewDeletedFileMetadataRow() {
                return ((DeletedFileMetadataRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DeletedFileMetadataRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(DeletedFileMetadataRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.DeletedFileMetadataRowChanged != null)) {
                    this.DeletedFileMetadataRowChanged(this, new DeletedFileMetadataRowChangeEvent(((DeletedFileMetadataRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.DeletedFileMetadataRowChanging != null)) {
                    this.DeletedFileMetadataRowChanging(this, new DeletedFileMetadataRowChangeEvent(((DeletedFileMetadataRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.DeletedFileMetadataRowDeleted != null)) {
                    this.DeletedFileMetadataRowDeleted(this, new DeletedFileMetadataRowChangeEvent(((DeletedFileMetadataRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.DeletedFileMetadataRowDeleting != null)) {
                    this.DeletedFileMetadataRowDeleting(this, new DeletedFileMetadataRowChangeEvent(((DeletedFileMetadataRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveDeletedFileMetadataRow(DeletedFileMetadataRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                addDocumentData ds = new addDocumentData();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "DeletedFileMetadataDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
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
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ParentFileMetadataRow : global::System.Data.DataRow {
            
            private global::MELRILIX.Document.ClientLogic.DataSets.addDocumentData.ParentFileMetadataDataTable tableParentFileMetadata;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ParentFileMetadataRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableParentFileMetadata = ((global::MELRILIX.Document.ClientLogic.DataSets.addDocumentData.ParentFileMetadataDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AccountId {
                get {
                    try {
                        return ((string)(this[this.tableParentFileMetadata.AccountIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AccountId\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.AccountIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CabinetCode {
                get {
                    try {
                        return ((int)(this[this.tableParentFileMetadata.CabinetCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CabinetCode\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.CabinetCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CheckedoutDate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableParentFileMetadata.CheckedoutDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CheckedoutDate\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.CheckedoutDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CheckedoutUser {
                get {
                    try {
                        return ((string)(this[this.tableParentFileMetadata.CheckedoutUserColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CheckedoutUser\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.CheckedoutUserColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ClassCode {
                get {
                    try {
                        return ((int)(this[this.tableParentFileMetadata.ClassCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClassCode\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.ClassCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ClassName {
                get {
                    try {
                        return ((string)(this[this.tableParentFileMetadata.ClassNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClassName\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.ClassNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ClientGuid {
                get {
                    try {
                        return ((string)(this[this.tableParentFileMetadata.ClientGuidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClientGuid\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.ClientGuidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ClientId {
                get {
                    try {
                        return ((string)(this[this.tableParentFileMetadata.ClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClientId\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.ClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ClientName {
                get {
                    try {
                        return ((string)(this[this.tableParentFileMetadata.ClientNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClientName\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.ClientNameColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
