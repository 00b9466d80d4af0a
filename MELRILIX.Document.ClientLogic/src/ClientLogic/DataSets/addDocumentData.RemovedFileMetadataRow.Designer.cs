#pragma warning disable 1591

namespace MELRILIX.Document.ClientLogic.DataSets {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class addDocumentData : global::System.Data.DataSet
    {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class RemovedFileMetadataRow : global::System.Data.DataRow
        {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedUser {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.ModifiedUserColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedUser\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.ModifiedUserColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int OfficeId {
                get {
                    try {
                        return ((int)(this[this.tableRemovedFileMetadata.OfficeIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OfficeId\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.OfficeIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OfficeName {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.OfficeNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OfficeName\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.OfficeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OrganizationCode {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.OrganizationCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OrganizationCode\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.OrganizationCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OrganizationName {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.OrganizationNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OrganizationName\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.OrganizationNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ProjectBudgetEndDate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableRemovedFileMetadata.ProjectBudgetEndDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProjectBudgetEndDate\' in table \'RemovedFileMetadata\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.ProjectBudgetEndDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ProjectGuid {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.ProjectGuidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProjectGuid\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.ProjectGuidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ProjectId {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.ProjectIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProjectId\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.ProjectIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ProjectName {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.ProjectNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProjectName\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.ProjectNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PublishArea {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.PublishAreaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PublishArea\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.PublishAreaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PublishComments {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.PublishCommentsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PublishComments\' in table \'RemovedFileMetadata\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.PublishCommentsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Size {
                get {
                    try {
                        return ((int)(this[this.tableRemovedFileMetadata.SizeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Size\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.SizeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SourceFileName {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.SourceFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SourceFileName\' in table \'RemovedFileMetadata\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.SourceFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string State {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.StateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'State\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.StateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Status {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.StatusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Status\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.StatusColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SubclassCode {
                get {
                    try {
                        return ((int)(this[this.tableRemovedFileMetadata.SubclassCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SubclassCode\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.SubclassCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SubclassName {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.SubclassNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SubclassName\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.SubclassNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UploadFlag {
                get {
                    try {
                        return ((bool)(this[this.tableRemovedFileMetadata.UploadFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UploadFlag\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.UploadFlagColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short Version {
                get {
                    try {
                        return ((short)(this[this.tableRemovedFileMetadata.VersionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Version\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.VersionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ParentID {
                get {
                    return ((string)(this[this.tableRemovedFileMetadata.ParentIDColumn]));
                }
                set {
                    this[this.tableRemovedFileMetadata.ParentIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Year {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.YearColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Year\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.YearColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AddDocumentAction {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.AddDocumentActionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AddDocumentAction\' in table \'RemovedFileMetadata\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.AddDocumentActionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPermanent {
                get {
                    try {
                        return ((bool)(this[this.tableRemovedFileMetadata.IsPermanentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsPermanent\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.IsPermanentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ParentFileID {
                get {
                    try {
                        return ((string)(this[this.tableRemovedFileMetadata.ParentFileIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ParentFileID\' in table \'RemovedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRemovedFileMetadata.ParentFileIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAccountIdNull() {
                return this.IsNull(this.tableRemovedFileMetadata.AccountIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAccountIdNull() {
                this[this.tableRemovedFileMetadata.AccountIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCabinetCodeNull() {
                return this.IsNull(this.tableRemovedFileMetadata.CabinetCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCabinetCodeNull() {
                this[this.tableRemovedFileMetadata.CabinetCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCheckedoutDateNull() {
                return this.IsNull(this.tableRemovedFileMetadata.CheckedoutDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCheckedoutDateNull() {
                this[this.tableRemovedFileMetadata.CheckedoutDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCheckedoutUserNull() {
                return this.IsNull(this.tableRemovedFileMetadata.CheckedoutUserColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCheckedoutUserNull() {
                this[this.tableRemovedFileMetadata.CheckedoutUserColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClassCodeNull() {
                return this.IsNull(this.tableRemovedFileMetadata.ClassCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClassCodeNull() {
                this[this.tableRemovedFileMetadata.ClassCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClassNameNull() {
                return this.IsNull(this.tableRemovedFileMetadata.ClassNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClassNameNull() {
                this[this.tableRemovedFileMetadata.ClassNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClientGuidNull() {
                return this.IsNull(this.tableRemovedFileMetadata.ClientGuidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClientGuidNull() {
                this[this.tableRemovedFileMetadata.ClientGuidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClientIdNull() {
                return this.IsNull(this.tableRemovedFileMetadata.ClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClientIdNull() {
                this[this.tableRemovedFileMetadata.ClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClientNameNull() {
                return this.IsNull(this.tableRemovedFileMetadata.ClientNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClientNameNull() {
                this[this.tableRemovedFileMetadata.ClientNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedDateNull() {
                return this.IsNull(this.tableRemovedFileMetadata.CreatedDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedDateNull() {
                this[this.tableRemovedFileMetadata.CreatedDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedUserNull() {
                return this.IsNull(this.tableRemovedFileMetadata.CreatedUserColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedUserNull() {
                this[this.tableRemovedFileMetadata.CreatedUserColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tableRemovedFileMetadata.DescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tableRemovedFileMetadata.DescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDirectoryCodeNull() {
                return this.IsNull(this.tableRemovedFileMetadata.DirectoryCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDirectoryCodeNull() {
                this[this.tableRemovedFileMetadata.DirectoryCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDisplayNameNull() {
                return this.IsNull(this.tableRemovedFileMetadata.DisplayNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDisplayNameNull() {
                this[this.tableRemovedFileMetadata.DisplayNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDocumentGuidNull() {
                return this.IsNull(this.tableRemovedFileMetadata.DocumentGuidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDocumentGuidNull() {
                this[this.tableRemovedFileMetadata.DocumentGuidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDocumentPathNull() {
                return this.IsNull(this.tableRemovedFileMetadata.DocumentPathColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDocumentPathNull() {
                this[this.tableRemovedFileMetadata.DocumentPathColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEmailsNull() {
                return this.IsNull(this.tableRemovedFileMetadata.EmailsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEmailsNull() {
                this[this.tableRemovedFileMetadata.EmailsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExpectedReturnNull() {
                return this.IsNull(this.tableRemovedFileMetadata.ExpectedReturnColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExpectedReturnNull() {
                this[this.tableRemovedFileMetadata.ExpectedReturnColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExpirationDateNull() {
                return this.IsNull(this.tableRemovedFileMetadata.ExpirationDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExpirationDateNull() {
                this[this.tableRemovedFileMetadata.ExpirationDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFileNameNull() {
                return this.IsNull(this.tableRemovedFileMetadata.FileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFileNameNull() {
                this[this.tableRemovedFileMetadata.FileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFirmNameNull() {
                return this.IsNull(this.tableRemovedFileMetadata.FirmNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFirmNameNull() {
                this[this.tableRemovedFileMetadata.FirmNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFolderCodeNull() {
                return this.IsNull(this.tableRemovedFileMetadata.FolderCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFolderCodeNull() {
                this[this.tableRemovedFileMetadata.FolderCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHasPortalNull() {
                return this.IsNull(this.tableRemovedFileMetadata.HasPortalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHasPortalNull() {
                this[this.tableRemovedFileMetadata.HasPortalColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsCasewareNull() {
                return this.IsNull(this.tableRemovedFileMetadata.IsCasewareColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsCasewareNull() {
                this[this.tableRemovedFileMetadata.IsCasewareColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsPublishedNull() {
                return this.IsNull(this.tableRemovedFileMetadata.IsPublishedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsPublishedNull() {
                this[this.tableRemovedFileMetadata.IsPublishedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsKeywordsNull() {
                return this.IsNull(this.tableRemovedFileMetadata.KeywordsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetKeywordsNull() {
                this[this.tableRemovedFileMetadata.KeywordsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastDownloadedNull() {
                return this.IsNull(this.tableRemovedFileMetadata.LastDownloadedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastDownloadedNull() {
                this[this.tableRemovedFileMetadata.LastDownloadedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastModifiedNull() {
                return this.IsNull(this.tableRemovedFileMetadata.LastModifiedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastModifiedNull() {
                this[this.tableRemovedFileMetadata.LastModifiedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedUserNull() {
                return this.IsNull(this.tableRemovedFileMetadata.ModifiedUserColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedUserNull() {
                this[this.tableRemovedFileMetadata.ModifiedUserColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOfficeIdNull() {
                return this.IsNull(this.tableRemovedFileMetadata.OfficeIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOfficeIdNull() {
                this[this.tableRemovedFileMetadata.OfficeIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOfficeNameNull() {
                return this.IsNull(this.tableRemovedFileMetadata.OfficeNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOfficeNameNull() {
                this[this.tableRemovedFileMetadata.OfficeNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOrganizationCodeNull() {
                return this.IsNull(this.tableRemovedFileMetadata.OrganizationCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOrganizationCodeNull() {
                this[this.tableRemovedFileMetadata.OrganizationCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOrganizationNameNull() {
                return this.IsNull(this.tableRemovedFileMetadata.OrganizationNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOrganizationNameNull() {
                this[this.tableRemovedFileMetadata.OrganizationNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProjectBudgetEndDateNull() {
                return this.IsNull(this.tableRemovedFileMetadata.ProjectBudgetEndDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProjectBudgetEndDateNull() {
                this[this.tableRemovedFileMetadata.ProjectBudgetEndDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProjectGuidNull() {
                return this.IsNull(this.tableRemovedFileMetadata.ProjectGuidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProjectGuidNull() {
                this[this.tableRemovedFileMetadata.ProjectGuidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProjectIdNull() {
                return this.IsNull(this.tableRemovedFileMetadata.ProjectIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProjectIdNull() {
                this[this.tableRemovedFileMetadata.ProjectIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProjectNameNull() {
                return this.IsNull(this.tableRemovedFileMetadata.ProjectNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProjectNameNull() {
                this[this.tableRemovedFileMetadata.ProjectNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPublishAreaNull() {
                return this.IsNull(this.tableRemovedFileMetadata.PublishAreaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPublishAreaNull() {
                this[this.tableRemovedFileMetadata.PublishAreaColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPublishCommentsNull() {
                return this.IsNull(this.tableRemovedFileMetadata.PublishCommentsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPublishCommentsNull() {
                this[this.tableRemovedFileMetadata.PublishCommentsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSizeNull() {
                return this.IsNull(this.tableRemovedFileMetadata.SizeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSizeNull() {
                this[this.tableRemovedFileMetadata.SizeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSourceFileNameNull() {
                return this.IsNull(this.tableRemovedFileMetadata.SourceFileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSourceFileNameNull() {
                this[this.tableRemovedFileMetadata.SourceFileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStateNull() {
                return this.IsNull(this.tableRemovedFileMetadata.StateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStateNull() {
                this[this.tableRemovedFileMetadata.StateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStatusNull() {
                return this.IsNull(this.tableRemovedFileMetadata.StatusColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStatusNull() {
                this[this.tableRemovedFileMetadata.StatusColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSubclassCodeNull() {
                return this.IsNull(this.tableRemovedFileMetadata.SubclassCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSubclassCodeNull() {
                this[this.tableRemovedFileMetadata.SubclassCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSubclassNameNull() {
                return this.IsNull(this.tableRemovedFileMetadata.SubclassNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSubclassNameNull() {
                this[this.tableRemovedFileMetadata.SubclassNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUploadFlagNull() {
                return this.IsNull(this.tableRemovedFileMetadata.UploadFlagColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUploadFlagNull() {
                this[this.tableRemovedFileMetadata.UploadFlagColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVersionNull() {
                return this.IsNull(this.tableRemovedFileMetadata.VersionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVersionNull() {
                this[this.tableRemovedFileMetadata.VersionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsYearNull() {
                return this.IsNull(this.tableRemovedFileMetadata.YearColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetYearNull() {
                this[this.tableRemovedFileMetadata.YearColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAddDocumentActionNull() {
                return this.IsNull(this.tableRemovedFileMetadata.AddDocumentActionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAddDocumentActionNull() {
                this[this.tableRemovedFileMetadata.AddDocumentActionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsPermanentNull() {
                return this.IsNull(this.tableRemovedFileMetadata.IsPermanentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsPermanentNull() {
                this[this.tableRemovedFileMetadata.IsPermanentColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsParentFileIDNull() {
                return this.IsNull(this.tableRemovedFileMetadata.ParentFileIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetParentFileIDNull() {
                this[this.tableRemovedFileMetadata.ParentFileIDColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591
