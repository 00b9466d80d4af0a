#pragma warning disable 1591

namespace MELRILIX.Document.ClientLogic.DataSets {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class addDocumentData : global::System.Data.DataSet {
		#region ChildFileMetadataDataTable

		/// <summary>
		///Represents the strongly named DataTable class.
		///</summary>
		public partial class ChildFileMetadataDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public ChildFileMetadataRow AddChildFileMetadataRow(string AccountId, int CabinetCode, System.DateTime CheckedoutDate, string CheckedoutUser, int ClassCode, string ClassName, string ClientGuid, string ClientId, string ClientName, System.DateTime CreatedDate, string CreatedUser, string Description, int DirectoryCode, string DisplayName, string DocumentGuid, string DocumentPath, string Emails, System.DateTime ExpectedReturn, System.DateTime ExpirationDate, string FileName, string FirmName, int FolderCode, bool HasPortal, bool IsCaseware, bool IsPublished, string Keywords, System.DateTime LastDownloaded, string LastModified, string ModifiedUser, int OfficeId, string OfficeName, string OrganizationCode, string OrganizationName, System.DateTime ProjectBudgetEndDate, string ProjectGuid, string ProjectId, string ProjectName, string PublishArea, string PublishComments, int Size, string SourceFileName, string State, string Status, int SubclassCode, string SubclassName, string TypeName, bool UploadFlag, short Version, string Year, string ParentID, string AddDocumentAction, ParentFileMetadataRow parentParentFileMetadataRowByParentFileMetadata_ChildFileMetadata, bool IsPermanent) {
				ChildFileMetadataRow rowChildFileMetadataRow = ((ChildFileMetadataRow)(this.NewRow()));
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
						null,
						IsPermanent};
				if ((parentParentFileMetadataRowByParentFileMetadata_ChildFileMetadata != null)) {
					columnValuesArray[51] = parentParentFileMetadataRowByParentFileMetadata_ChildFileMetadata[52];
				}
				rowChildFileMetadataRow.ItemArray = columnValuesArray;
				this.Rows.Add(rowChildFileMetadataRow);
				return rowChildFileMetadataRow;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public virtual System.Collections.IEnumerator GetEnumerator() {
				return this.Rows.GetEnumerator();
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public override global::System.Data.DataTable Clone() {
				ChildFileMetadataDataTable cln = ((ChildFileMetadataDataTable)(base.Clone()));
				cln.InitVars();
				return cln;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			protected override global::System.Data.DataTable CreateInstance() {
				return new ChildFileMetadataDataTable();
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
				this.columnOriginalParentFileID = base.Columns["OriginalParentFileID"];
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
				this.columnOriginalParentFileID = new global::System.Data.DataColumn("OriginalParentFileID", typeof(int), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnOriginalParentFileID);
				this.columnIsPermanent = new global::System.Data.DataColumn("IsPermanent", typeof(bool), null, global::System.Data.MappingType.Element);
				base.Columns.Add(this.columnIsPermanent);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public ChildFileMetadataRow NewChildFileMetadataRow() {
				return ((ChildFileMetadataRow)(this.NewRow()));
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
				return new ChildFileMetadataRow(builder);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			protected override global::System.Type GetRowType() {
				return typeof(ChildFileMetadataRow);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowChanged(e);
				if ((this.ChildFileMetadataRowChanged != null)) {
					this.ChildFileMetadataRowChanged(this, new ChildFileMetadataRowChangeEvent(((ChildFileMetadataRow)(e.Row)), e.Action));
				}
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowChanging(e);
				if ((this.ChildFileMetadataRowChanging != null)) {
					this.ChildFileMetadataRowChanging(this, new ChildFileMetadataRowChangeEvent(((ChildFileMetadataRow)(e.Row)), e.Action));
				}
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowDeleted(e);
				if ((this.ChildFileMetadataRowDeleted != null)) {
					this.ChildFileMetadataRowDeleted(this, new ChildFileMetadataRowChangeEvent(((ChildFileMetadataRow)(e.Row)), e.Action));
				}
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
				base.OnRowDeleting(e);
				if ((this.ChildFileMetadataRowDeleting != null)) {
					this.ChildFileMetadataRowDeleting(this, new ChildFileMetadataRowChangeEvent(((ChildFileMetadataRow)(e.Row)), e.Action));
				}
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void RemoveChildFileMetadataRow(ChildFileMetadataRow row) {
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
				attribute2.FixedValue = "ChildFileMetadataDataTable";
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

		#endregion
		
		#region DeletedFileMetadataDataTable

		/// <summary>
		///Represents the strongly named DataTable class.
		///</summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		[global::System.Serializable()]
		[global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
		public partial class DeletedFileMetadataDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
			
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
			
			private global::System.Data.DataColumn columnIsPermanent;
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public DeletedFileMetadataDataTable() {
				this.TableName = "DeletedFileMetadata";
				this.BeginInit();
				this.InitClass();
				this.EndInit();
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			internal DeletedFileMetadataDataTable(global::System.Data.DataTable table) {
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
			protected DeletedFileMetadataDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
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
		}
		#endregion
	}
}

#pragma warning restore 1591
