namespace MELRILIX.Document.ClientLogic.DataSets {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class addDocumentData : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ParentFileMetadataRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastModifiedNull() {
                return this.IsNull(this.tableParentFileMetadata.LastModifiedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastModifiedNull() {
                this[this.tableParentFileMetadata.LastModifiedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedUserNull() {
                return this.IsNull(this.tableParentFileMetadata.ModifiedUserColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedUserNull() {
                this[this.tableParentFileMetadata.ModifiedUserColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOfficeIdNull() {
                return this.IsNull(this.tableParentFileMetadata.OfficeIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOfficeIdNull() {
                this[this.tableParentFileMetadata.OfficeIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOfficeNameNull() {
                return this.IsNull(this.tableParentFileMetadata.OfficeNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOfficeNameNull() {
                this[this.tableParentFileMetadata.OfficeNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOrganizationCodeNull() {
                return this.IsNull(this.tableParentFileMetadata.OrganizationCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOrganizationCodeNull() {
                this[this.tableParentFileMetadata.OrganizationCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOrganizationNameNull() {
                return this.IsNull(this.tableParentFileMetadata.OrganizationNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOrganizationNameNull() {
                this[this.tableParentFileMetadata.OrganizationNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProjectBudgetEndDateNull() {
                return this.IsNull(this.tableParentFileMetadata.ProjectBudgetEndDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProjectBudgetEndDateNull() {
                this[this.tableParentFileMetadata.ProjectBudgetEndDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProjectGuidNull() {
                return this.IsNull(this.tableParentFileMetadata.ProjectGuidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProjectGuidNull() {
                this[this.tableParentFileMetadata.ProjectGuidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProjectIdNull() {
                return this.IsNull(this.tableParentFileMetadata.ProjectIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProjectIdNull() {
                this[this.tableParentFileMetadata.ProjectIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProjectNameNull() {
                return this.IsNull(this.tableParentFileMetadata.ProjectNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProjectNameNull() {
                this[this.tableParentFileMetadata.ProjectNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPublishAreaNull() {
                return this.IsNull(this.tableParentFileMetadata.PublishAreaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPublishAreaNull() {
                this[this.tableParentFileMetadata.PublishAreaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPublishCommentsNull() {
                return this.IsNull(this.tableParentFileMetadata.PublishCommentsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPublishCommentsNull() {
                this[this.tableParentFileMetadata.PublishCommentsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSizeNull() {
                return this.IsNull(this.tableParentFileMetadata.SizeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSizeNull() {
                this[this.tableParentFileMetadata.SizeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSourceFileNameNull() {
                return this.IsNull(this.tableParentFileMetadata.SourceFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSourceFileNameNull() {
                this[this.tableParentFileMetadata.SourceFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStateNull() {
                return this.IsNull(this.tableParentFileMetadata.StateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStateNull() {
                this[this.tableParentFileMetadata.StateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStatusNull() {
                return this.IsNull(this.tableParentFileMetadata.StatusColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStatusNull() {
                this[this.tableParentFileMetadata.StatusColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSubclassCodeNull() {
                return this.IsNull(this.tableParentFileMetadata.SubclassCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSubclassCodeNull() {
                this[this.tableParentFileMetadata.SubclassCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSubclassNameNull() {
                return this.IsNull(this.tableParentFileMetadata.SubclassNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSubclassNameNull() {
                this[this.tableParentFileMetadata.SubclassNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUploadFlagNull() {
                return this.IsNull(this.tableParentFileMetadata.UploadFlagColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUploadFlagNull() {
                this[this.tableParentFileMetadata.UploadFlagColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVersionNull() {
                return this.IsNull(this.tableParentFileMetadata.VersionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVersionNull() {
                this[this.tableParentFileMetadata.VersionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsYearNull() {
                return this.IsNull(this.tableParentFileMetadata.YearColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetYearNull() {
                this[this.tableParentFileMetadata.YearColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAddDocumentActionNull() {
                return this.IsNull(this.tableParentFileMetadata.AddDocumentActionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAddDocumentActionNull() {
                this[this.tableParentFileMetadata.AddDocumentActionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsPermanentNull() {
                return this.IsNull(this.tableParentFileMetadata.IsPermanentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsPermanentNull() {
                this[this.tableParentFileMetadata.IsPermanentColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOriginalParentFileIDNull() {
                return this.IsNull(this.tableParentFileMetadata.OriginalParentFileIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOriginalParentFileIDNull() {
                this[this.tableParentFileMetadata.OriginalParentFileIDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ChildFileMetadataRow[] GetChildFileMetadataRows() {
                if ((this.Table.ChildRelations["ParentFileMetadata_ChildFileMetadata"] == null)) {
                    return new ChildFileMetadataRow[0];
                }
                else {
                    return ((ChildFileMetadataRow[])(base.GetChildRows(this.Table.ChildRelations["ParentFileMetadata_ChildFileMetadata"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ChildFileMetadataRow : global::System.Data.DataRow {
            
            private ChildFileMetadataDataTable tableChildFileMetadata;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ChildFileMetadataRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableChildFileMetadata = ((ChildFileMetadataDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AccountId {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.AccountIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AccountId\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.AccountIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CabinetCode {
                get {
                    try {
                        return ((int)(this[this.tableChildFileMetadata.CabinetCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CabinetCode\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.CabinetCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CheckedoutDate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableChildFileMetadata.CheckedoutDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CheckedoutDate\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.CheckedoutDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CheckedoutUser {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.CheckedoutUserColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CheckedoutUser\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.CheckedoutUserColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ClassCode {
                get {
                    try {
                        return ((int)(this[this.tableChildFileMetadata.ClassCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClassCode\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.ClassCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ClassName {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.ClassNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClassName\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.ClassNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ClientGuid {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.ClientGuidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClientGuid\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.ClientGuidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ClientId {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.ClientIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClientId\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.ClientIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ClientName {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.ClientNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ClientName\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.ClientNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedDate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableChildFileMetadata.CreatedDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedDate\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.CreatedDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedUser {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.CreatedUserColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedUser\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.CreatedUserColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Description\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.DescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DirectoryCode {
                get {
                    try {
                        return ((int)(this[this.tableChildFileMetadata.DirectoryCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DirectoryCode\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.DirectoryCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DisplayName {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.DisplayNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DisplayName\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.DisplayNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DocumentGuid {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.DocumentGuidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DocumentGuid\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.DocumentGuidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DocumentPath {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.DocumentPathColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DocumentPath\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.DocumentPathColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Emails {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.EmailsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Emails\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.EmailsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ExpectedReturn {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableChildFileMetadata.ExpectedReturnColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExpectedReturn\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.ExpectedReturnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ExpirationDate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableChildFileMetadata.ExpirationDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExpirationDate\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.ExpirationDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FileName {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.FileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FileName\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.FileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FirmName {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.FirmNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FirmName\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.FirmNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FolderCode {
                get {
                    try {
                        return ((int)(this[this.tableChildFileMetadata.FolderCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FolderCode\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.FolderCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool HasPortal {
                get {
                    try {
                        return ((bool)(this[this.tableChildFileMetadata.HasPortalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HasPortal\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.HasPortalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCaseware {
                get {
                    try {
                        return ((bool)(this[this.tableChildFileMetadata.IsCasewareColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsCaseware\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.IsCasewareColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPublished {
                get {
                    try {
                        return ((bool)(this[this.tableChildFileMetadata.IsPublishedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsPublished\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.IsPublishedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Keywords {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.KeywordsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Keywords\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.KeywordsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastDownloaded {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableChildFileMetadata.LastDownloadedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastDownloaded\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.LastDownloadedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LastModified {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.LastModifiedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastModified\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.LastModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedUser {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.ModifiedUserColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedUser\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.ModifiedUserColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int OfficeId {
                get {
                    try {
                        return ((int)(this[this.tableChildFileMetadata.OfficeIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OfficeId\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.OfficeIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OfficeName {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.OfficeNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OfficeName\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.OfficeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OrganizationCode {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.OrganizationCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OrganizationCode\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.OrganizationCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OrganizationName {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.OrganizationNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OrganizationName\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.OrganizationNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ProjectBudgetEndDate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableChildFileMetadata.ProjectBudgetEndDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProjectBudgetEndDate\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.ProjectBudgetEndDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ProjectGuid {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.ProjectGuidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProjectGuid\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.ProjectGuidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ProjectId {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.ProjectIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProjectId\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.ProjectIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ProjectName {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.ProjectNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProjectName\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.ProjectNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PublishArea {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.PublishAreaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PublishArea\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.PublishAreaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PublishComments {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.PublishCommentsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PublishComments\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.PublishCommentsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Size {
                get {
                    try {
                        return ((int)(this[this.tableChildFileMetadata.SizeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Size\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.SizeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SourceFileName {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.SourceFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SourceFileName\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.SourceFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string State {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.StateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'State\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.StateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Status {
                get {
                    try {
                        return ((string)(this[this.tableChildFileMetadata.StatusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Status\' in table \'ChildFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableChildFileMetadata.StatusColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
