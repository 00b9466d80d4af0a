namespace MELRILIX.Document.ClientLogic.DataSets {
    public partial class addDocumentData : global::System.Data.DataSet {
        public partial class DeletedFileMetadataRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Description\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.DescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DirectoryCode {
                get {
                    try {
                        return ((int)(this[this.tableDeletedFileMetadata.DirectoryCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DirectoryCode\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.DirectoryCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DisplayName {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.DisplayNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DisplayName\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.DisplayNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DocumentGuid {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.DocumentGuidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DocumentGuid\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.DocumentGuidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DocumentPath {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.DocumentPathColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DocumentPath\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.DocumentPathColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Emails {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.EmailsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Emails\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.EmailsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ExpectedReturn {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDeletedFileMetadata.ExpectedReturnColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExpectedReturn\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.ExpectedReturnColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ExpirationDate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDeletedFileMetadata.ExpirationDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExpirationDate\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.ExpirationDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FileName {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.FileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FileName\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.FileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FirmName {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.FirmNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FirmName\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.FirmNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FolderCode {
                get {
                    try {
                        return ((int)(this[this.tableDeletedFileMetadata.FolderCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FolderCode\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.FolderCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool HasPortal {
                get {
                    try {
                        return ((bool)(this[this.tableDeletedFileMetadata.HasPortalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HasPortal\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.HasPortalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCaseware {
                get {
                    try {
                        return ((bool)(this[this.tableDeletedFileMetadata.IsCasewareColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsCaseware\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.IsCasewareColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPublished {
                get {
                    try {
                        return ((bool)(this[this.tableDeletedFileMetadata.IsPublishedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsPublished\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.IsPublishedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Keywords {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.KeywordsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Keywords\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.KeywordsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastDownloaded {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDeletedFileMetadata.LastDownloadedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastDownloaded\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.LastDownloadedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LastModified {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.LastModifiedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastModified\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.LastModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedUser {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.ModifiedUserColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedUser\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.ModifiedUserColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int OfficeId {
                get {
                    try {
                        return ((int)(this[this.tableDeletedFileMetadata.OfficeIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OfficeId\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.OfficeIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OfficeName {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.OfficeNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OfficeName\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.OfficeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OrganizationCode {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.OrganizationCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OrganizationCode\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.OrganizationCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OrganizationName {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.OrganizationNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OrganizationName\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.OrganizationNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ProjectBudgetEndDate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDeletedFileMetadata.ProjectBudgetEndDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProjectBudgetEndDate\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.ProjectBudgetEndDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ProjectGuid {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.ProjectGuidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProjectGuid\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.ProjectGuidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ProjectId {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.ProjectIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProjectId\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.ProjectIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ProjectName {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.ProjectNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProjectName\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.ProjectNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PublishArea {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.PublishAreaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PublishArea\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.PublishAreaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PublishComments {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.PublishCommentsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PublishComments\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.PublishCommentsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Size {
                get {
                    try {
                        return ((int)(this[this.tableDeletedFileMetadata.SizeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Size\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.SizeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SourceFileName {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.SourceFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SourceFileName\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.SourceFileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string State {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.StateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'State\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.StateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Status {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.StatusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Status\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.StatusColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SubclassCode {
                get {
                    try {
                        return ((int)(this[this.tableDeletedFileMetadata.SubclassCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SubclassCode\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.SubclassCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SubclassName {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.SubclassNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SubclassName\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.SubclassNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TypeName {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.TypeNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TypeName\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.TypeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UploadFlag {
                get {
                    try {
                        return ((bool)(this[this.tableDeletedFileMetadata.UploadFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UploadFlag\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.UploadFlagColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short Version {
                get {
                    try {
                        return ((short)(this[this.tableDeletedFileMetadata.VersionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Version\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.VersionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Year {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.YearColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Year\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.YearColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ParentID {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.ParentIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ParentID\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.ParentIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AddDocumentAction {
                get {
                    try {
                        return ((string)(this[this.tableDeletedFileMetadata.AddDocumentActionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AddDocumentAction\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.AddDocumentActionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPermanent {
                get {
                    try {
                        return ((bool)(this[this.tableDeletedFileMetadata.IsPermanentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsPermanent\' in table \'DeletedFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDeletedFileMetadata.IsPermanentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAccountIdNull() {
                return this.IsNull(this.tableDeletedFileMetadata.AccountIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAccountIdNull() {
                this[this.tableDeletedFileMetadata.AccountIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCabinetCodeNull() {
                return this.IsNull(this.tableDeletedFileMetadata.CabinetCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCabinetCodeNull() {
                this[this.tableDeletedFileMetadata.CabinetCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCheckedoutDateNull() {
                return this.IsNull(this.tableDeletedFileMetadata.CheckedoutDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCheckedoutDateNull() {
                this[this.tableDeletedFileMetadata.CheckedoutDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCheckedoutUserNull() {
                return this.IsNull(this.tableDeletedFileMetadata.CheckedoutUserColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCheckedoutUserNull() {
                this[this.tableDeletedFileMetadata.CheckedoutUserColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClassCodeNull() {
                return this.IsNull(this.tableDeletedFileMetadata.ClassCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClassCodeNull() {
                this[this.tableDeletedFileMetadata.ClassCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClassNameNull() {
                return this.IsNull(this.tableDeletedFileMetadata.ClassNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClassNameNull() {
                this[this.tableDeletedFileMetadata.ClassNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClientGuidNull() {
                return this.IsNull(this.tableDeletedFileMetadata.ClientGuidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClientGuidNull() {
                this[this.tableDeletedFileMetadata.ClientGuidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClientIdNull() {
                return this.IsNull(this.tableDeletedFileMetadata.ClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClientIdNull() {
                this[this.tableDeletedFileMetadata.ClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClientNameNull() {
                return this.IsNull(this.tableDeletedFileMetadata.ClientNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClientNameNull() {
                this[this.tableDeletedFileMetadata.ClientNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedDateNull() {
                return this.IsNull(this.tableDeletedFileMetadata.CreatedDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedDateNull() {
                this[this.tableDeletedFileMetadata.CreatedDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedUserNull() {
                return this.IsNull(this.tableDeletedFileMetadata.CreatedUserColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedUserNull() {
                this[this.tableDeletedFileMetadata.CreatedUserColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tableDeletedFileMetadata.DescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tableDeletedFileMetadata.DescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDirectoryCodeNull() {
                return this.IsNull(this.tableDeletedFileMetadata.DirectoryCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDirectoryCodeNull() {
                this[this.tableDeletedFileMetadata.DirectoryCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDisplayNameNull() {
                return this.IsNull(this.tableDeletedFileMetadata.DisplayNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDisplayNameNull() {
                this[this.tableDeletedFileMetadata.DisplayNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDocumentGuidNull() {
                return this.IsNull(this.tableDeletedFileMetadata.DocumentGuidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDocumentGuidNull() {
                this[this.tableDeletedFileMetadata.DocumentGuidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDocumentPathNull() {
                return this.IsNull(this.tableDeletedFileMetadata.DocumentPathColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDocumentPathNull() {
                this[this.tableDeletedFileMetadata.DocumentPathColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEmailsNull() {
                return this.IsNull(this.tableDeletedFileMetadata.EmailsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEmailsNull() {
                this[this.tableDeletedFileMetadata.EmailsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExpectedReturnNull() {
                return this.IsNull(this.tableDeletedFileMetadata.ExpectedReturnColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExpectedReturnNull() {
                this[this.tableDeletedFileMetadata.ExpectedReturnColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExpirationDateNull() {
                return this.IsNull(this.tableDeletedFileMetadata.ExpirationDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExpirationDateNull() {
                this[this.tableDeletedFileMetadata.ExpirationDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFileNameNull() {
                return this.IsNull(this.tableDeletedFileMetadata.FileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFileNameNull() {
                this[this.tableDeletedFileMetadata.FileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFirmNameNull() {
                return this.IsNull(this.tableDeletedFileMetadata.FirmNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFirmNameNull() {
                this[this.tableDeletedFileMetadata.FirmNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFolderCodeNull() {
                return this.IsNull(this.tableDeletedFileMetadata.FolderCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFolderCodeNull() {
                this[this.tableDeletedFileMetadata.FolderCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHasPortalNull() {
                return this.IsNull(this.tableDeletedFileMetadata.HasPortalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHasPortalNull() {
                this[this.tableDeletedFileMetadata.HasPortalColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsCasewareNull() {
                return this.IsNull(this.tableDeletedFileMetadata.IsCasewareColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsCasewareNull() {
                this[this.tableDeletedFileMetadata.IsCasewareColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsPublishedNull() {
                return this.IsNull(this.tableDeletedFileMetadata.IsPublishedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsPublishedNull() {
                this[this.tableDeletedFileMetadata.IsPublishedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsKeywordsNull() {
                return this.IsNull(this.tableDeletedFileMetadata.KeywordsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetKeywordsNull() {
                this[this.tableDeletedFileMetadata.KeywordsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastDownloadedNull() {
                return this.IsNull(this.tableDeletedFileMetadata.LastDownloadedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastDownloadedNull() {
                this[this.tableDeletedFileMetadata.LastDownloadedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastModifiedNull() {
                return this.IsNull(this.tableDeletedFileMetadata.LastModifiedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastModifiedNull() {
                this[this.tableDeletedFileMetadata.LastModifiedColumn] = global::System.Convert.DBNull;
            }
        }
    }
}
#pragma warning restore 1591
