#pragma warning disable 1591

namespace MELRILIX.Document.ClientLogic.DataSets {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class addDocumentData : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class DeletedFileMetadataRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedUserNull() {
                return this.IsNull(this.tableDeletedFileMetadata.ModifiedUserColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedUserNull() {
                this[this.tableDeletedFileMetadata.ModifiedUserColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOfficeIdNull() {
                return this.IsNull(this.tableDeletedFileMetadata.OfficeIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOfficeIdNull() {
                this[this.tableDeletedFileMetadata.OfficeIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOfficeNameNull() {
                return this.IsNull(this.tableDeletedFileMetadata.OfficeNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOfficeNameNull() {
                this[this.tableDeletedFileMetadata.OfficeNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOrganizationCodeNull() {
                return this.IsNull(this.tableDeletedFileMetadata.OrganizationCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOrganizationCodeNull() {
                this[this.tableDeletedFileMetadata.OrganizationCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOrganizationNameNull() {
                return this.IsNull(this.tableDeletedFileMetadata.OrganizationNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOrganizationNameNull() {
                this[this.tableDeletedFileMetadata.OrganizationNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProjectBudgetEndDateNull() {
                return this.IsNull(this.tableDeletedFileMetadata.ProjectBudgetEndDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProjectBudgetEndDateNull() {
                this[this.tableDeletedFileMetadata.ProjectBudgetEndDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProjectGuidNull() {
                return this.IsNull(this.tableDeletedFileMetadata.ProjectGuidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProjectGuidNull() {
                this[this.tableDeletedFileMetadata.ProjectGuidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProjectIdNull() {
                return this.IsNull(this.tableDeletedFileMetadata.ProjectIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProjectIdNull() {
                this[this.tableDeletedFileMetadata.ProjectIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProjectNameNull() {
                return this.IsNull(this.tableDeletedFileMetadata.ProjectNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProjectNameNull() {
                this[this.tableDeletedFileMetadata.ProjectNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPublishAreaNull() {
                return this.IsNull(this.tableDeletedFileMetadata.PublishAreaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPublishAreaNull() {
                this[this.tableDeletedFileMetadata.PublishAreaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPublishCommentsNull() {
                return this.IsNull(this.tableDeletedFileMetadata.PublishCommentsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPublishCommentsNull() {
                this[this.tableDeletedFileMetadata.PublishCommentsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSizeNull() {
                return this.IsNull(this.tableDeletedFileMetadata.SizeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSizeNull() {
                this[this.tableDeletedFileMetadata.SizeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSourceFileNameNull() {
                return this.IsNull(this.tableDeletedFileMetadata.SourceFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSourceFileNameNull() {
                this[this.tableDeletedFileMetadata.SourceFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStateNull() {
                return this.IsNull(this.tableDeletedFileMetadata.StateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStateNull() {
                this[this.tableDeletedFileMetadata.StateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStatusNull() {
                return this.IsNull(this.tableDeletedFileMetadata.StatusColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStatusNull() {
                this[this.tableDeletedFileMetadata.StatusColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSubclassCodeNull() {
                return this.IsNull(this.tableDeletedFileMetadata.SubclassCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSubclassCodeNull() {
                this[this.tableDeletedFileMetadata.SubclassCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSubclassNameNull() {
                return this.IsNull(this.tableDeletedFileMetadata.SubclassNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSubclassNameNull() {
                this[this.tableDeletedFileMetadata.SubclassNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTypeNameNull() {
                return this.IsNull(this.tableDeletedFileMetadata.TypeNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTypeNameNull() {
                this[this.tableDeletedFileMetadata.TypeNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUploadFlagNull() {
                return this.IsNull(this.tableDeletedFileMetadata.UploadFlagColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUploadFlagNull() {
                this[this.tableDeletedFileMetadata.UploadFlagColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVersionNull() {
                return this.IsNull(this.tableDeletedFileMetadata.VersionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVersionNull() {
                this[this.tableDeletedFileMetadata.VersionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsYearNull() {
                return this.IsNull(this.tableDeletedFileMetadata.YearColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetYearNull() {
                this[this.tableDeletedFileMetadata.YearColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsParentIDNull() {
                return this.IsNull(this.tableDeletedFileMetadata.ParentIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetParentIDNull() {
                this[this.tableDeletedFileMetadata.ParentIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAddDocumentActionNull() {
                return this.IsNull(this.tableDeletedFileMetadata.AddDocumentActionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAddDocumentActionNull() {
                this[this.tableDeletedFileMetadata.AddDocumentActionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsPermanentNull() {
                return this.IsNull(this.tableDeletedFileMetadata.IsPermanentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsPermanentNull() {
                this[this.tableDeletedFileMetadata.IsPermanentColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class PublishedFileDataRow : global::System.Data.DataRow {
            
            private PublishedFileDataDataTable tablePublishedFileData;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PublishedFileDataRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePublishedFileData = ((PublishedFileDataDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CabinetCode {
                get {
                    try {
                        return ((string)(this[this.tablePublishedFileData.CabinetCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CabinetCode\' in table \'PublishedFileData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePublishedFileData.CabinetCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CabinetName {
                get {
                    try {
                        return ((string)(this[this.tablePublishedFileData.CabinetNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CabinetName\' in table \'PublishedFileData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePublishedFileData.CabinetNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ParentID {
                get {
                    try {
                        return ((string)(this[this.tablePublishedFileData.ParentIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ParentID\' in table \'PublishedFileData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePublishedFileData.ParentIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FolderCode {
                get {
                    try {
                        return ((string)(this[this.tablePublishedFileData.FolderCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FolderCode\' in table \'PublishedFileData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePublishedFileData.FolderCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FolderName {
                get {
                    try {
                        return ((string)(this[this.tablePublishedFileData.FolderNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FolderName\' in table \'PublishedFileData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePublishedFileData.FolderNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PublishArea {
                get {
                    try {
                        return ((string)(this[this.tablePublishedFileData.PublishAreaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PublishArea\' in table \'PublishedFileData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePublishedFileData.PublishAreaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ParentFileID {
                get {
                    try {
                        return ((int)(this[this.tablePublishedFileData.ParentFileIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ParentFileID\' in table \'PublishedFileData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePublishedFileData.ParentFileIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DisplayName {
                get {
                    try {
                        return ((string)(this[this.tablePublishedFileData.DisplayNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DisplayName\' in table \'PublishedFileData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePublishedFileData.DisplayNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCabinetCodeNull() {
                return this.IsNull(this.tablePublishedFileData.CabinetCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCabinetCodeNull() {
                this[this.tablePublishedFileData.CabinetCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCabinetNameNull() {
                return this.IsNull(this.tablePublishedFileData.CabinetNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCabinetNameNull() {
                this[this.tablePublishedFileData.CabinetNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsParentIDNull() {
                return this.IsNull(this.tablePublishedFileData.ParentIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetParentIDNull() {
                this[this.tablePublishedFileData.ParentIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFolderCodeNull() {
                return this.IsNull(this.tablePublishedFileData.FolderCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFolderCodeNull() {
                this[this.tablePublishedFileData.FolderCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFolderNameNull() {
                return this.IsNull(this.tablePublishedFileData.FolderNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFolderNameNull() {
                this[this.tablePublishedFileData.FolderNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPublishAreaNull() {
                return this.IsNull(this.tablePublishedFileData.PublishAreaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPublishAreaNull() {
                this[this.tablePublishedFileData.PublishAreaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsParentFileIDNull() {
                return this.IsNull(this.tablePublishedFileData.ParentFileIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetParentFileIDNull() {
                this[this.tablePublishedFileData.ParentFileIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDisplayNameNull() {
                return this.IsNull(this.tablePublishedFileData.DisplayNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDisplayNameNull() {
                this[this.tablePublishedFileData.DisplayNameColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class RemovedFileMetadataRow : global::System.Data.DataRow {
            
            private RemovedFileMetadataDataTable tableRemovedFileMetadata;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RemovedFileMetadataRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableRemovedFileMetadata = ((RemovedFileMetadataDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AccountId {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.AccountIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AccountId\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.AccountIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CabinetCode {
                get {
                    try {
                        return ((int)(this[this.tableRemovedFileMetadata.CabinetCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CabinetCode\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.CabinetCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CheckedoutDate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableRemovedFileMetadata.CheckedoutDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CheckedoutDate\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.CheckedoutDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CheckedoutUser {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.CheckedoutUserColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CheckedoutUser\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.CheckedoutUserColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ClassCode {
                get {
                    try {
                        return ((int)(this[this.tableRemovedFileMetadata.ClassCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClassCode\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.ClassCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ClassName {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.ClassNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClassName\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.ClassNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ClientGuid {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.ClientGuidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClientGuid\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.ClientGuidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ClientId {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.ClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClientId\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.ClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ClientName {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.ClientNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClientName\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.ClientNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedDate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableRemovedFileMetadata.CreatedDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedDate\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.CreatedDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedUser {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.CreatedUserColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedUser\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.CreatedUserColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Description\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.DescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DirectoryCode {
                get {
                    try {
                        return ((int)(this[this.tableRemovedFileMetadata.DirectoryCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DirectoryCode\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.DirectoryCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DisplayName {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.DisplayNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DisplayName\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.DisplayNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DocumentGuid {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.DocumentGuidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DocumentGuid\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.DocumentGuidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DocumentPath {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.DocumentPathColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DocumentPath\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.DocumentPathColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Emails {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.EmailsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Emails\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.EmailsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ExpectedReturn {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableRemovedFileMetadata.ExpectedReturnColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExpectedReturn\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.ExpectedReturnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ExpirationDate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableRemovedFileMetadata.ExpirationDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExpirationDate\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.ExpirationDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FileName {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.FileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FileName\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.FileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FirmName {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.FirmNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FirmName\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.FirmNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FolderCode {
                get {
                    try {
                        return ((int)(this[this.tableRemovedFileMetadata.FolderCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FolderCode\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.FolderCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool HasPortal {
                get {
                    try {
                        return ((bool)(this[this.tableRemovedFileMetadata.HasPortalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HasPortal\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.HasPortalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCaseware {
                get {
                    try {
                        return ((bool)(this[this.tableRemovedFileMetadata.IsCasewareColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsCaseware\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.IsCasewareColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPublished {
                get {
                    try {
                        return ((bool)(this[this.tableRemovedFileMetadata.IsPublishedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsPublished\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.IsPublishedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Keywords {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.KeywordsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Keywords\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.KeywordsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastDownloaded {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableRemovedFileMetadata.LastDownloadedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastDownloaded\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.LastDownloadedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LastModified {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.LastModifiedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastModified\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.LastModifiedColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
