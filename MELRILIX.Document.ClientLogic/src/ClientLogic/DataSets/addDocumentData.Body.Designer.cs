#pragma warning disable 1591

namespace MELRILIX.Document.ClientLogic.DataSets {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class addDocumentData : global::System.Data.DataSet {
        
        private ParentFileMetadataDataTable tableParentFileMetadata;
        
        private ChildFileMetadataDataTable tableChildFileMetadata;
        
        private DeletedFileMetadataDataTable tableDeletedFileMetadata;
        
        private RemovedFileMetadataDataTable tableRemovedFileMetadata;
        
        private PublishedFileDataDataTable tablePublishedFileData;
        
        private global::System.Data.DataRelation relationParentFileMetadata_ChildFileMetadata;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public addDocumentData() {
            this.BeginInit();
            this.InitClass();
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ParentFileMetadataDataTable ParentFileMetadata {
            get {
                return this.tableParentFileMetadata;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ChildFileMetadataDataTable ChildFileMetadata {
            get {
                return this.tableChildFileMetadata;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public DeletedFileMetadataDataTable DeletedFileMetadata {
            get {
                return this.tableDeletedFileMetadata;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public RemovedFileMetadataDataTable RemovedFileMetadata {
            get {
                return this.tableRemovedFileMetadata;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PublishedFileDataDataTable PublishedFileData {
            get {
                return this.tablePublishedFileData;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            addDocumentData cln = ((addDocumentData)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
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
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.tableParentFileMetadata = ((ParentFileMetadataDataTable)(base.Tables["ParentFileMetadata"]));
            if ((this.tableParentFileMetadata != null)) {
                this.tableParentFileMetadata.InitVars();
            }
            this.tableChildFileMetadata = ((ChildFileMetadataDataTable)(base.Tables["ChildFileMetadata"]));
            if ((this.tableChildFileMetadata != null)) {
                this.tableChildFileMetadata.InitVars();
            }
            this.tableDeletedFileMetadata = ((DeletedFileMetadataDataTable)(base.Tables["DeletedFileMetadata"]));
            if ((this.tableDeletedFileMetadata != null)) {
                this.tableDeletedFileMetadata.InitVars();
            }
            this.tableRemovedFileMetadata = ((RemovedFileMetadataDataTable)(base.Tables["RemovedFileMetadata"]));
            if ((this.tableRemovedFileMetadata != null)) {
                this.tableRemovedFileMetadata.InitVars();
            }
            this.tablePublishedFileData = ((PublishedFileDataDataTable)(base.Tables["PublishedFileData"]));
            if ((this.tablePublishedFileData != null)) {
                this.tablePublishedFileData.InitVars();
            }
            this.relationParentFileMetadata_ChildFileMetadata = this.Relations["ParentFileMetadata_ChildFileMetadata"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "addDocumentData";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/addDocumentData.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableParentFileMetadata = new ParentFileMetadataDataTable();
            base.Tables.Add(this.tableParentFileMetadata);
            this.tableChildFileMetadata = new ChildFileMetadataDataTable();
            base.Tables.Add(this.tableChildFileMetadata);
            this.tableDeletedFileMetadata = new DeletedFileMetadataDataTable();
            base.Tables.Add(this.tableDeletedFileMetadata);
            this.tableRemovedFileMetadata = new RemovedFileMetadataDataTable();
            base.Tables.Add(this.tableRemovedFileMetadata);
            this.tablePublishedFileData = new PublishedFileDataDataTable();
            base.Tables.Add(this.tablePublishedFileData);
            this.relationParentFileMetadata_ChildFileMetadata = new global::System.Data.DataRelation("ParentFileMetadata_ChildFileMetadata", new global::System.Data.DataColumn[] {
                        this.tableParentFileMetadata.ParentFileIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableChildFileMetadata.OriginalParentFileIDColumn}, false);
            this.Relations.Add(this.relationParentFileMetadata_ChildFileMetadata);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeParentFileMetadata() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeChildFileMetadata() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeDeletedFileMetadata() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeRemovedFileMetadata() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializePublishedFileData() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            addDocumentData ds = new addDocumentData();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
            if ((xs.Contains(dsSchema.TargetNamespace) == false)) {
                xs.Add(dsSchema);
            }
            return type;
        }
        
        public delegate void ParentFileMetadataRowChangeEventHandler(object sender, ParentFileMetadataRowChangeEvent e);
        
        public delegate void ChildFileMetadataRowChangeEventHandler(object sender, ChildFileMetadataRowChangeEvent e);
        
        public delegate void DeletedFileMetadataRowChangeEventHandler(object sender, DeletedFileMetadataRowChangeEvent e);
        
        public delegate void RemovedFileMetadataRowChangeEventHandler(object sender, RemovedFileMetadataRowChangeEvent e);
        
        public delegate void PublishedFileDataRowChangeEventHandler(object sender, PublishedFileDataRowChangeEvent e);
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class ChildFileMetadataDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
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
            private global::System.Data.DataColumn columnTypeName;
            private global::System.Data.DataColumn columnUploadFlag;
            private global::System.Data.DataColumn columnVersion;
            private global::System.Data.DataColumn columnYear;
            private global::System.Data.DataColumn columnParentID;
            private global::System.Data.DataColumn columnAddDocumentAction;
            private global::System.Data.DataColumn columnOriginalParentFileID;
            private global::System.Data.DataColumn columnIsPermanent;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ChildFileMetadataDataTable() {
                this.TableName = "ChildFileMetadata";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected ChildFileMetadataDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AccountIdColumn { get { return this.columnAccountId; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CabinetCodeColumn { get { return this.columnCabinetCode; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CheckedoutDateColumn { get { return this.columnCheckedoutDate; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CheckedoutUserColumn { get { return this.columnCheckedoutUser; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ClassCodeColumn { get { return this.columnClassCode; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ClassNameColumn { get { return this.columnClassName; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ClientGuidColumn { get { return this.columnClientGuid; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ClientIdColumn { get { return this.columnClientId; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ClientNameColumn { get { return this.columnClientName; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CreatedDateColumn { get { return this.columnCreatedDate; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CreatedUserColumn { get { return this.columnCreatedUser; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DescriptionColumn { get { return this.columnDescription; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DirectoryCodeColumn { get { return this.columnDirectoryCode; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DisplayNameColumn { get { return this.columnDisplayName; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DocumentGuidColumn { get { return this.columnDocumentGuid; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DocumentPathColumn { get { return this.columnDocumentPath; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EmailsColumn { get { return this.columnEmails; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ExpectedReturnColumn { get { return this.columnExpectedReturn; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ExpirationDateColumn { get { return this.columnExpirationDate; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FileNameColumn { get { return this.columnFileName; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FirmNameColumn { get { return this.columnFirmName; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FolderCodeColumn { get { return this.columnFolderCode; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HasPortalColumn { get { return this.columnHasPortal; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsCasewareColumn { get { return this.columnIsCaseware; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsPublishedColumn { get { return this.columnIsPublished; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn KeywordsColumn { get { return this.columnKeywords; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LastDownloadedColumn { get { return this.columnLastDownloaded; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LastModifiedColumn { get { return this.columnLastModified; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ModifiedUserColumn { get { return this.columnModifiedUser; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OfficeIdColumn { get { return this.columnOfficeId; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OfficeNameColumn { get { return this.columnOfficeName; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OrganizationCodeColumn { get { return this.columnOrganizationCode; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OrganizationNameColumn { get { return this.columnOrganizationName; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ProjectBudgetEndDateColumn { get { return this.columnProjectBudgetEndDate; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ProjectGuidColumn { get { return this.columnProjectGuid; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ProjectIdColumn { get { return this.columnProjectId; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ProjectNameColumn { get { return this.columnProjectName; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PublishAreaColumn { get { return this.columnPublishArea; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PublishCommentsColumn { get { return this.columnPublishComments; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SizeColumn { get { return this.columnSize; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SourceFileNameColumn { get { return this.columnSourceFileName; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StateColumn { get { return this.columnState; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StatusColumn { get { return this.columnStatus; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SubclassCodeColumn { get { return this.columnSubclassCode; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SubclassNameColumn { get { return this.columnSubclassName; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TypeNameColumn { get { return this.columnTypeName; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UploadFlagColumn { get { return this.columnUploadFlag; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn VersionColumn { get { return this.columnVersion; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn YearColumn { get { return this.columnYear; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ParentIDColumn { get { return this.columnParentID; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AddDocumentActionColumn { get { return this.columnAddDocumentAction; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OriginalParentFileIDColumn { get { return this.columnOriginalParentFileID; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsPermanentColumn { get { return this.columnIsPermanent; } }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ChildFileMetadataRow this[int index] {
                get {
                    return ((ChildFileMetadataRow)(this.Rows[index]));
                }
            }
            
            public event ChildFileMetadataRowChangeEventHandler ChildFileMetadataRowChanging;
            
            public event ChildFileMetadataRowChangeEventHandler ChildFileMetadataRowChanged;
            
            public event ChildFileMetadataRowChangeEventHandler ChildFileMetadataRowDeleting;
            
            public event ChildFileMetadataRowChangeEventHandler ChildFileMetadataRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddChildFileMetadataRow(ChildFileMetadataRow row) {
                this.Rows.Add(row);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class RemovedFileMetadataDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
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
            private global::System.Data.DataColumn columnParentFileID;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RemovedFileMetadataDataTable() {
                this.TableName = "RemovedFileMetadata";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected RemovedFileMetadataDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AccountIdColumn { get { return this.columnAccountId; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CabinetCodeColumn { get { return this.columnCabinetCode; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CheckedoutDateColumn { get { return this.columnCheckedoutDate; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CheckedoutUserColumn { get { return this.columnCheckedoutUser; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ClassCodeColumn { get { return this.columnClassCode; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ClassNameColumn { get { return this.columnClassName; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ClientGuidColumn { get { return this.columnClientGuid; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ClientIdColumn { get { return this.columnClientId; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ClientNameColumn { get { return this.columnClientName; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CreatedDateColumn { get { return this.columnCreatedDate; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CreatedUserColumn { get { return this.columnCreatedUser; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DescriptionColumn { get { return this.columnDescription; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DirectoryCodeColumn { get { return this.columnDirectoryCode; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DisplayNameColumn { get { return this.columnDisplayName; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DocumentGuidColumn { get { return this.columnDocumentGuid; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DocumentPathColumn { get { return this.columnDocumentPath; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EmailsColumn { get { return this.columnEmails; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ExpectedReturnColumn { get { return this.columnExpectedReturn; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ExpirationDateColumn { get { return this.columnExpirationDate; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FileNameColumn { get { return this.columnFileName; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FirmNameColumn { get { return this.columnFirmName; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FolderCodeColumn { get { return this.columnFolderCode; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HasPortalColumn { get { return this.columnHasPortal; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsCasewareColumn { get { return this.columnIsCaseware; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsPublishedColumn { get { return this.columnIsPublished; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn KeywordsColumn { get { return this.columnKeywords; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LastDownloadedColumn { get { return this.columnLastDownloaded; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LastModifiedColumn { get { return this.columnLastModified; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ModifiedUserColumn { get { return this.columnModifiedUser; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OfficeIdColumn { get { return this.columnOfficeId; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OfficeNameColumn { get { return this.columnOfficeName; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OrganizationCodeColumn { get { return this.columnOrganizationCode; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OrganizationNameColumn { get { return this.columnOrganizationName; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ProjectBudgetEndDateColumn { get { return this.columnProjectBudgetEndDate; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ProjectGuidColumn { get { return this.columnProjectGuid; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ProjectIdColumn { get { return this.columnProjectId; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ProjectNameColumn { get { return this.columnProjectName; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PublishAreaColumn { get { return this.columnPublishArea; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PublishCommentsColumn { get { return this.columnPublishComments; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SizeColumn { get { return this.columnSize; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SourceFileNameColumn { get { return this.columnSourceFileName; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StateColumn { get { return this.columnState; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StatusColumn { get { return this.columnStatus; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SubclassCodeColumn { get { return this.columnSubclassCode; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SubclassNameColumn { get { return this.columnSubclassName; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UploadFlagColumn { get { return this.columnUploadFlag; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn VersionColumn { get { return this.columnVersion; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ParentIDColumn { get { return this.columnParentID; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn YearColumn { get { return this.columnYear; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AddDocumentActionColumn { get { return this.columnAddDocumentAction; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IsPermanentColumn { get { return this.columnIsPermanent; } }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ParentFileIDColumn { get { return this.columnParentFileID; } }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RemovedFileMetadataRow this[int index] {
                get {
                    return ((RemovedFileMetadataRow)(this.Rows[index]));
                }
            }
            
            public event RemovedFileMetadataRowChangeEventHandler RemovedFileMetadataRowChanging;
            
            public event RemovedFileMetadataRowChangeEventHandler RemovedFileMetadataRowChanged;
            
            public event RemovedFileMetadataRowChangeEventHandler RemovedFileMetadataRowDeleting;
            
            public event RemovedFileMetadataRowChangeEventHandler RemovedFileMetadataRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddRemovedFileMetadataRow(RemovedFileMetadataRow row) {
                this.Rows.Add(row);
            }
        }
        
        public partial class ParentFileMetadataDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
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
                this.columnUploadFlag = new global::System.Data.DataColumn("UploadFlag", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUploadFlag);
                this.columnVersion = new global::System.Data.DataColumn("Version", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVersion);
                this.columnParentID = new global::System.Data.DataColumn("ParentID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParentID);
                this.columnYear = new global::System.Data.DataColumn("Year", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnYear);
                this.columnAddDocumentAction = new global::System.Data.DataColumn("AddDocumentAction", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAddDocumentAction);
                this.columnIsPermanent = new global::System.Data.DataColumn("IsPermanent", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIsPermanent);
                this.columnOriginalParentFileID = new global::System.Data.DataColumn("OriginalParentFileID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOriginalParentFileID);
                this.columnParentFileID = new global::System.Data.DataColumn("ParentFileID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnParentFileID);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnParentFileID}, true));
                this.columnParentID.AllowDBNull = false;
                this.columnParentFileID.AutoIncrement = true;
                this.columnParentFileID.AllowDBNull = false;
                this.columnParentFileID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ParentFileMetadataRow NewParentFileMetadataRow() {
                return ((ParentFileMetadataRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ParentFileMetadataRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ParentFileMetadataRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ParentFileMetadataRowChanged != null)) {
                    this.ParentFileMetadataRowChanged(this, new ParentFileMetadataRowChangeEvent(((ParentFileMetadataRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ParentFileMetadataRowChanging != null)) {
                    this.ParentFileMetadataRowChanging(this, new ParentFileMetadataRowChangeEvent(((ParentFileMetadataRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ParentFileMetadataRowDeleted != null)) {
                    this.ParentFileMetadataRowDeleted(this, new ParentFileMetadataRowChangeEvent(((ParentFileMetadataRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ParentFileMetadataRowDeleting != null)) {
                    this.ParentFileMetadataRowDeleting(this, new ParentFileMetadataRowChangeEvent(((ParentFileMetadataRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveParentFileMetadataRow(ParentFileMetadataRow row) {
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
                attribute2.FixedValue = "ParentFileMetadataDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if ((xs.Contains(dsSchema.TargetNamespace) == false)) {
                    xs.Add(dsSchema);
                }
                return type;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class ParentFileMetadataRowChangeEvent : global::System.EventArgs {
            
            private ParentFileMetadataRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ParentFileMetadataRowChangeEvent(ParentFileMetadataRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ParentFileMetadataRow Row { get { return this.eventRow; } }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action { get { return this.eventAction; } }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class ChildFileMetadataRowChangeEvent : global::System.EventArgs {
            
            private ChildFileMetadataRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ChildFileMetadataRowChangeEvent(ChildFileMetadataRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ChildFileMetadataRow Row { get { return this.eventRow; } }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action { get { return this.eventAction; } }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class DeletedFileMetadataRowChangeEvent : global::System.EventArgs {
            
            private DeletedFileMetadataRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DeletedFileMetadataRowChangeEvent(DeletedFileMetadataRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DeletedFileMetadataRow Row { get { return this.eventRow; } }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action { get { return this.eventAction; } }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class RemovedFileMetadataRowChangeEvent : global::System.EventArgs {
            
            private RemovedFileMetadataRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RemovedFileMetadataRowChangeEvent(RemovedFileMetadataRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RemovedFileMetadataRow Row { get { return this.eventRow; } }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action { get { return this.eventAction; } }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class PublishedFileDataRowChangeEvent : global::System.EventArgs {
            
            private PublishedFileDataRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PublishedFileDataRowChangeEvent(PublishedFileDataRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PublishedFileDataRow Row { get { return this.eventRow; } }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action { get { return this.eventAction; } }
        }
    }
}

#pragma warning restore 1591
