#pragma warning disable 1591

namespace MELRILIX.Document.ClientLogic.DataSets {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class addDocumentData : global::System.Data.DataSet {
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]public partial class ParentFileMetadataDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnAccountId;
            
            private global::System.Data.DataColumn columnCabinetCode;
            
            private global::System.Data.DataColumn columnCheckedoutDate;
            
            private global::System.Data.DataColumn columnCheckedoutUser;
            
            private global::System.Data.DataColumn columnClassCode;
            
            private global::System.Data.DataColumn columnClassName;
            
            private global::System.Data.DataColumn columnClientGuid;
            
            private global::System.Data.DataColumn columnClientId;
            
            private global::System.Data.DataColumn columnClientName;
            
            private global::System.Data.DataColumn columnCreatedDate;
            
            private global::System.Data.DataColumn columnCreatedUser;
            
            private global::System.Data.DataColumn columnDescription;
            
            private global::System.Data.DataColumn columnDirectoryCode;
            
            private global::System.Data.DataColumn columnDisplayName;
            
            private global::System.Data.DataColumn columnDocumentGuid;
            
            private global::System.Data.DataColumn columnDocumentPath;
            
            private global::System.Data.DataColumn columnEmails;
            
            private global::System.Data.DataColumn columnExpectedReturn;
            
            private global::System.Data.DataColumn columnExpirationDate;
            
            private global::System.Data.DataColumn columnFileName;
            
            private global::System.Data.DataColumn columnFirmName;
            
            private global::System.Data.DataColumn columnFolderCode;
            
            private global::System.Data.DataColumn columnHasPortal;
            
            private global::System.Data.DataColumn columnIsCaseware;
            
            private global::System.Data.DataColumn columnIsPublished;
            
            private global::System.Data.DataColumn columnKeywords;
            
            private global::System.Data.DataColumn columnLastDownloaded;
            
            private global::System.Data.DataColumn columnLastModified;
            
            private global::System.Data.DataColumn columnModifiedUser;
            
            private global::System.Data.DataColumn columnOfficeId;
            
            private global::System.Data.DataColumn columnOfficeName;
            
            private global::System.Data.DataColumn columnOrganizationCode;
            
            private global::System.Data.DataColumn columnOrganizationName;
            
            private global::System.Data.DataColumn columnProjectBudgetEndDate;
            
            private global::System.Data.DataColumn columnProjectGuid;
            
            private global::System.Data.DataColumn columnProjectId;
            
            private global::System.Data.DataColumn columnProjectName;
            
            private global::System.Data.DataColumn columnPublishArea;
            
            private global::System.Data.DataColumn columnPublishComments;
            
            private global::System.Data.DataColumn columnSize;
            
            private global::System.Data.DataColumn columnSourceFileName;
            
            private global::System.Data.DataColumn columnState;
            
            private global::System.Data.DataColumn columnStatus;
            
            private global::System.Data.DataColumn columnSubclassCode;
            
            private global::System.Data.DataColumn columnSubclassName;
            
            private global::System.Data.DataColumn columnUploadFlag;
            
            private global::System.Data.DataColumn columnVersion;
            
            private global::System.Data.DataColumn columnParentID;
            
            private global::System.Data.DataColumn columnYear;
            
            private global::System.Data.DataColumn columnAddDocumentAction;
            
            private global::System.Data.DataColumn columnIsPermanent;
            
            private global::System.Data.DataColumn columnOriginalParentFileID;
            
            private global::System.Data.DataColumn columnParentFileID;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ParentFileMetadataDataTable() {
                this.TableName = "ParentFileMetadata";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ParentFileMetadataDataTable(global::System.Data.DataTable table) {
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
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected ParentFileMetadataDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AccountIdColumn {
                get {
                    return this.columnAccountId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CabinetCodeColumn {
                get {
                    return this.columnCabinetCode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CheckedoutDateColumn {
                get {
                    return this.columnCheckedoutDate;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CheckedoutUserColumn {
                get {
                    return this.columnCheckedoutUser;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ClassCodeColumn {
                get {
                    return this.columnClassCode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ClassNameColumn {
                get {
                    return this.columnClassName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ClientGuidColumn {
                get {
                    return this.columnClientGuid;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ClientIdColumn {
                get {
                    return this.columnClientId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ClientNameColumn {
                get {
                    return this.columnClientName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CreatedDateColumn {
                get {
                    return this.columnCreatedDate;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CreatedUserColumn {
                get {
                    return this.columnCreatedUser;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DescriptionColumn {
                get {
                    return this.columnDescription;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DirectoryCodeColumn {
                get {
                    return this.columnDirectoryCode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DisplayNameColumn {
                get {
                    return this.columnDisplayName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DocumentGuidColumn {
                get {
                    return this.columnDocumentGuid;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DocumentPathColumn {
                get {
                    return this.columnDocumentPath;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EmailsColumn {
                get {
                    return this.columnEmails;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ExpectedReturnColumn {
                get {
                    return this.columnExpectedReturn;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ExpirationDateColumn {
                get {
                    return this.columnExpirationDate;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FileNameColumn {
                get {
                    return this.columnFileName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FirmNameColumn {
                get {
                    return this.columnFirmName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FolderCodeColumn {
                get {
                    return this.columnFolderCode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HasPortalColumn {
                get {
                    return this.columnHasPortal;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsCasewareColumn {
                get {
                    return this.columnIsCaseware;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsPublishedColumn {
                get {
                    return this.columnIsPublished;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn KeywordsColumn {
                get {
                    return this.columnKeywords;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LastDownloadedColumn {
                get {
                    return this.columnLastDownloaded;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LastModifiedColumn {
                get {
                    return this.columnLastModified;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ModifiedUserColumn {
                get {
                    return this.columnModifiedUser;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OfficeIdColumn {
                get {
                    return this.columnOfficeId;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OfficeNameColumn {
                get {
                    return this.columnOfficeName;
                }
            }
            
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
            public global::System.Data.DataColumn ParentIDColumn {
                get {
                    return this.columnParentID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn YearColumn {
                get {
                    return this.columnYear;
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
            public global::System.Data.DataColumn OriginalParentFileIDColumn {
                get {
                    return this.columnOriginalParentFileID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ParentFileIDColumn {
                get {
                    return this.columnParentFileID;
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
            public ParentFileMetadataRow this[int index] {
                get {
                    return ((ParentFileMetadataRow)(this.Rows[index]));
                }
            }
            
            public event ParentFileMetadataRowChangeEventHandler ParentFileMetadataRowChanging;
            
            public event ParentFileMetadataRowChangeEventHandler ParentFileMetadataRowChanged;
            
            public event ParentFileMetadataRowChangeEventHandler ParentFileMetadataRowDeleting;
            
            public event ParentFileMetadataRowChangeEventHandler ParentFileMetadataRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddParentFileMetadataRow(ParentFileMetadataRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ParentFileMetadataRow AddParentFileMetadataRow(string AccountId, int CabinetCode, System.DateTime CheckedoutDate, string CheckedoutUser, int ClassCode, string ClassName, string ClientGuid, string ClientId, string ClientName, System.DateTime CreatedDate, string CreatedUser, string Description, int DirectoryCode, string DisplayName, string DocumentGuid, string DocumentPath, string Emails, System.DateTime ExpectedReturn, System.DateTime ExpirationDate, string FileName, string FirmName, int FolderCode, bool HasPortal, bool IsCaseware, bool IsPublished, string Keywords, System.DateTime LastDownloaded, string LastModified, string ModifiedUser, int OfficeId, string OfficeName, string OrganizationCode, string OrganizationName, System.DateTime ProjectBudgetEndDate, string ProjectGuid, string ProjectId, string ProjectName, string PublishArea, string PublishComments, int Size, string SourceFileName, string State, string Status, int SubclassCode, string SubclassName, bool UploadFlag, short Version, string ParentID, string Year, string AddDocumentAction, bool IsPermanent, int OriginalParentFileID) {
                ParentFileMetadataRow rowParentFileMetadataRow = ((ParentFileMetadataRow)(this.NewRow()));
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
                        OriginalParentFileID,
                        null};
                rowParentFileMetadataRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowParentFileMetadataRow);
                return rowParentFileMetadataRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ParentFileMetadataDataTable cln = ((ParentFileMetadataDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ParentFileMetadataDataTable();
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
                this.columnUploadFlag = base.Columns["UploadFlag"];
                this.columnVersion = base.Columns["Version"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnYear = base.Columns["Year"];
                this.columnAddDocumentAction = base.Columns["AddDocumentAction"];
                this.columnIsPermanent = base.Columns["IsPermanent"];
                this.columnOriginalParentFileID = base.Columns["OriginalParentFileID"];
                this.columnParentFileID = base.Columns["ParentFileID"];
            }
        }
        
        public partial class PublishedFileDataDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.PublishedFileDataRowDeleting != null)) {
                    this.PublishedFileDataRowDeleting(this, new PublishedFileDataRowChangeEvent(((PublishedFileDataRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovePublishedFileDataRow(PublishedFileDataRow row) {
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
                attribute2.FixedValue = "PublishedFileDataDataTable";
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
    }
}

#pragma warning restore 1591
