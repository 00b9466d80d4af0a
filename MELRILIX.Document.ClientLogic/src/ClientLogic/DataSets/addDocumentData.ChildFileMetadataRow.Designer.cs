#pragma warning disable 1591

namespace MELRILIX.Document.ClientLogic.DataSets {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("addDocumentData")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class addDocumentData : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ChildFileMetadataRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SubclassCode {
                get {
                    try {
                        return ((int)(this[this.tableChildFileMetadata.SubclassCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SubclassCode\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.SubclassCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SubclassName {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.SubclassNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SubclassName\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.SubclassNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TypeName {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.TypeNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TypeName\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.TypeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UploadFlag {
                get {
                    try {
                        return ((bool)(this[this.tableChildFileMetadata.UploadFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UploadFlag\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.UploadFlagColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short Version {
                get {
                    try {
                        return ((short)(this[this.tableChildFileMetadata.VersionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Version\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.VersionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Year {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.YearColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Year\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.YearColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ParentID {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.ParentIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ParentID\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.ParentIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AddDocumentAction {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.AddDocumentActionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AddDocumentAction\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.AddDocumentActionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int OriginalParentFileID {
                get {
                    try {
                        return ((int)(this[this.tableChildFileMetadata.OriginalParentFileIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OriginalParentFileID\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.OriginalParentFileIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPermanent {
                get {
                    try {
                        return ((bool)(this[this.tableChildFileMetadata.IsPermanentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsPermanent\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.IsPermanentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ParentFileMetadataRow ParentFileMetadataRow {
                get {
                    return ((ParentFileMetadataRow)(this.GetParentRow(this.Table.ParentRelations["ParentFileMetadata_ChildFileMetadata"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["ParentFileMetadata_ChildFileMetadata"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAccountIdNull() {
                return this.IsNull(this.tableChildFileMetadata.AccountIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAccountIdNull() {
                this[this.tableChildFileMetadata.AccountIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCabinetCodeNull() {
                return this.IsNull(this.tableChildFileMetadata.CabinetCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCabinetCodeNull() {
                this[this.tableChildFileMetadata.CabinetCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCheckedoutDateNull() {
                return this.IsNull(this.tableChildFileMetadata.CheckedoutDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCheckedoutDateNull() {
                this[this.tableChildFileMetadata.CheckedoutDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCheckedoutUserNull() {
                return this.IsNull(this.tableChildFileMetadata.CheckedoutUserColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCheckedoutUserNull() {
                this[this.tableChildFileMetadata.CheckedoutUserColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClassCodeNull() {
                return this.IsNull(this.tableChildFileMetadata.ClassCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClassCodeNull() {
                this[this.tableChildFileMetadata.ClassCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClassNameNull() {
                return this.IsNull(this.tableChildFileMetadata.ClassNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClassNameNull() {
                this[this.tableChildFileMetadata.ClassNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClientGuidNull() {
                return this.IsNull(this.tableChildFileMetadata.ClientGuidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClientGuidNull() {
                this[this.tableChildFileMetadata.ClientGuidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClientIdNull() {
                return this.IsNull(this.tableChildFileMetadata.ClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClientIdNull() {
                this[this.tableChildFileMetadata.ClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClientNameNull() {
                return this.IsNull(this.tableChildFileMetadata.ClientNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClientNameNull() {
                this[this.tableChildFileMetadata.ClientNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedDateNull() {
                return this.IsNull(this.tableChildFileMetadata.CreatedDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedDateNull() {
                this[this.tableChildFileMetadata.CreatedDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedUserNull() {
                return this.IsNull(this.tableChildFileMetadata.CreatedUserColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedUserNull() {
                this[this.tableChildFileMetadata.CreatedUserColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tableChildFileMetadata.DescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tableChildFileMetadata.DescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDirectoryCodeNull() {
                return this.IsNull(this.tableChildFileMetadata.DirectoryCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDirectoryCodeNull() {
                this[this.tableChildFileMetadata.DirectoryCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDisplayNameNull() {
                return this.IsNull(this.tableChildFileMetadata.DisplayNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDisplayNameNull() {
                this[this.tableChildFileMetadata.DisplayNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDocumentGuidNull() {
                return this.IsNull(this.tableChildFileMetadata.DocumentGuidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDocumentGuidNull() {
                this[this.tableChildFileMetadata.DocumentGuidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDocumentPathNull() {
                return this.IsNull(this.tableChildFileMetadata.DocumentPathColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDocumentPathNull() {
                this[this.tableChildFileMetadata.DocumentPathColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEmailsNull() {
                return this.IsNull(this.tableChildFileMetadata.EmailsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEmailsNull() {
                this[this.tableChildFileMetadata.EmailsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExpectedReturnNull() {
                return this.IsNull(this.tableChildFileMetadata.ExpectedReturnColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExpectedReturnNull() {
                this[this.tableChildFileMetadata.ExpectedReturnColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExpirationDateNull() {
                return this.IsNull(this.tableChildFileMetadata.ExpirationDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExpirationDateNull() {
                this[this.tableChildFileMetadata.ExpirationDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFileNameNull() {
                return this.IsNull(this.tableChildFileMetadata.FileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFileNameNull() {
                this[this.tableChildFileMetadata.FileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFirmNameNull() {
                return this.IsNull(this.tableChildFileMetadata.FirmNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFirmNameNull() {
                this[this.tableChildFileMetadata.FirmNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFolderCodeNull() {
                return this.IsNull(this.tableChildFileMetadata.FolderCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFolderCodeNull() {
                this[this.tableChildFileMetadata.FolderCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHasPortalNull() {
                return this.IsNull(this.tableChildFileMetadata.HasPortalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHasPortalNull() {
                this[this.tableChildFileMetadata.HasPortalColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsCasewareNull() {
                return this.IsNull(this.tableChildFileMetadata.IsCasewareColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsCasewareNull() {
                this[this.tableChildFileMetadata.IsCasewareColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsPublishedNull() {
                return this.IsNull(this.tableChildFileMetadata.IsPublishedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsPublishedNull() {
                this[this.tableChildFileMetadata.IsPublishedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsKeywordsNull() {
                return this.IsNull(this.tableChildFileMetadata.KeywordsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetKeywordsNull() {
                this[this.tableChildFileMetadata.KeywordsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastDownloadedNull() {
                return this.IsNull(this.tableChildFileMetadata.LastDownloadedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastDownloadedNull() {
                this[this.tableChildFileMetadata.LastDownloadedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastModifiedNull() {
                return this.IsNull(this.tableChildFileMetadata.LastModifiedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastModifiedNull() {
                this[this.tableChildFileMetadata.LastModifiedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedUserNull() {
                return this.IsNull(this.tableChildFileMetadata.ModifiedUserColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedUserNull() {
                this[this.tableChildFileMetadata.ModifiedUserColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOfficeIdNull() {
                return this.IsNull(this.tableChildFileMetadata.OfficeIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOfficeIdNull() {
                this[this.tableChildFileMetadata.OfficeIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOfficeNameNull() {
                return this.IsNull(this.tableChildFileMetadata.OfficeNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOfficeNameNull() {
                this[this.tableChildFileMetadata.OfficeNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOrganizationCodeNull() {
                return this.IsNull(this.tableChildFileMetadata.OrganizationCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOrganizationCodeNull() {
                this[this.tableChildFileMetadata.OrganizationCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOrganizationNameNull() {
                return this.IsNull(this.tableChildFileMetadata.OrganizationNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOrganizationNameNull() {
                this[this.tableChildFileMetadata.OrganizationNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProjectBudgetEndDateNull() {
                return this.IsNull(this.tableChildFileMetadata.ProjectBudgetEndDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProjectBudgetEndDateNull() {
                this[this.tableChildFileMetadata.ProjectBudgetEndDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProjectGuidNull() {
                return this.IsNull(this.tableChildFileMetadata.ProjectGuidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProjectGuidNull() {
                this[this.tableChildFileMetadata.ProjectGuidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProjectIdNull() {
                return this.IsNull(this.tableChildFileMetadata.ProjectIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProjectIdNull() {
                this[this.tableChildFileMetadata.ProjectIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProjectNameNull() {
                return this.IsNull(this.tableChildFileMetadata.ProjectNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProjectNameNull() {
                this[this.tableChildFileMetadata.ProjectNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPublishAreaNull() {
                return this.IsNull(this.tableChildFileMetadata.PublishAreaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPublishAreaNull() {
                this[this.tableChildFileMetadata.PublishAreaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPublishCommentsNull() {
                return this.IsNull(this.tableChildFileMetadata.PublishCommentsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPublishCommentsNull() {
                this[this.tableChildFileMetadata.PublishCommentsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSizeNull() {
                return this.IsNull(this.tableChildFileMetadata.SizeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSizeNull() {
                this[this.tableChildFileMetadata.SizeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSourceFileNameNull() {
                return this.IsNull(this.tableChildFileMetadata.SourceFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSourceFileNameNull() {
                this[this.tableChildFileMetadata.SourceFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStateNull() {
                return this.IsNull(this.tableChildFileMetadata.StateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStateNull() {
                this[this.tableChildFileMetadata.StateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStatusNull() {
                return this.IsNull(this.tableChildFileMetadata.StatusColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStatusNull() {
                this[this.tableChildFileMetadata.StatusColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSubclassCodeNull() {
                return this.IsNull(this.tableChildFileMetadata.SubclassCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSubclassCodeNull() {
                this[this.tableChildFileMetadata.SubclassCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSubclassNameNull() {
                return this.IsNull(this.tableChildFileMetadata.SubclassNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSubclassNameNull() {
                this[this.tableChildFileMetadata.SubclassNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTypeNameNull() {
                return this.IsNull(this.tableChildFileMetadata.TypeNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTypeNameNull() {
                this[this.tableChildFileMetadata.TypeNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUploadFlagNull() {
                return this.IsNull(this.tableChildFileMetadata.UploadFlagColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUploadFlagNull() {
                this[this.tableChildFileMetadata.UploadFlagColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVersionNull() {
                return this.IsNull(this.tableChildFileMetadata.VersionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVersionNull() {
                this[this.tableChildFileMetadata.VersionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsYearNull() {
                return this.IsNull(this.tableChildFileMetadata.YearColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetYearNull() {
                this[this.tableChildFileMetadata.YearColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsParentIDNull() {
                return this.IsNull(this.tableChildFileMetadata.ParentIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetParentIDNull() {
                this[this.tableChildFileMetadata.ParentIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAddDocumentActionNull() {
                return this.IsNull(this.tableChildFileMetadata.AddDocumentActionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAddDocumentActionNull() {
                this[this.tableChildFileMetadata.AddDocumentActionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOriginalParentFileIDNull() {
                return this.IsNull(this.tableChildFileMetadata.OriginalParentFileIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOriginalParentFileIDNull() {
                this[this.tableChildFileMetadata.OriginalParentFileIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsPermanentNull() {
                return this.IsNull(this.tableChildFileMetadata.IsPermanentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsPermanentNull() {
                this[this.tableChildFileMetadata.IsPermanentColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class DeletedFileMetadataRow : global::System.Data.DataRow {
            
            private DeletedFileMetadataDataTable tableDeletedFileMetadata;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DeletedFileMetadataRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDeletedFileMetadata = ((DeletedFileMetadataDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AccountId {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.AccountIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AccountId\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.AccountIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CabinetCode {
                get {
                    try {
                        return ((int)(this[this.tableDeletedFileMetadata.CabinetCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CabinetCode\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.CabinetCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CheckedoutDate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDeletedFileMetadata.CheckedoutDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CheckedoutDate\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.CheckedoutDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CheckedoutUser {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.CheckedoutUserColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CheckedoutUser\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.CheckedoutUserColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ClassCode {
                get {
                    try {
                        return ((int)(this[this.tableDeletedFileMetadata.ClassCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClassCode\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.ClassCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ClassName {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.ClassNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClassName\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.ClassNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ClientGuid {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.ClientGuidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClientGuid\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.ClientGuidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ClientId {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.ClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClientId\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.ClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ClientName {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.ClientNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClientName\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.ClientNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedDate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDeletedFileMetadata.CreatedDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedDate\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.CreatedDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedUser {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.CreatedUserColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedUser\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.CreatedUserColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
