/*
 * Gives typed, per-column read and write access to one row of the ParentFileMetadata table inside
 * the addDocumentData DataSet. Each property goes through the DataRow indexer, using the column
 * objects exposed by the row's tableParentFileMetadata reference, so the table must define those
 * columns before any accessor runs. A read casts or unboxes the stored object to the property's
 * CLR type. When the stored value is DBNull, every getter except ParentID and ParentFileID turns
 * the resulting InvalidCastException into a StrongTypingException that names the column. The
 * Is...Null and Set...Null methods let callers test for DBNull and store it, which value-typed
 * properties cannot hold, so a read of a column that may be empty should be guarded by its test.
 */
namespace MELRILIX.Document.ClientLogic.DataSets {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class addDocumentData : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ParentFileMetadataRow : global::System.Data.DataRow {
            
            /// <summary>
            /// The debugger attribute marks this member as non-user code, so a debugger set to Just
            /// My Code steps over it; it has no effect on runtime behaviour.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreatedDate {
                // The lookup uses the DataColumn object rather than a column name, so no name
                // resolution happens on each read.
                get {
                    try {
                        // The indexer returns a boxed object, and the cast unboxes it as DateTime.
                        // This succeeds only when a date is stored; a stored DBNull makes the cast
                        // throw InvalidCastException.
                        return ((System.DateTime)(this[this.tableParentFileMetadata.CreatedDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The original InvalidCastException is kept as the inner exception. For
                        // example, a new row whose CreatedDate was never assigned, and whose
                        // column has no default, still holds DBNull and ends up here. Calling
                        // IsCreatedDateNull first avoids the throw.
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedDate\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    // Writing through the indexer changes the row's current value and, for an
                    // attached row in the Unchanged state, moves RowState to Modified. A DateTime
                    // cannot be null, so clearing this column goes through SetCreatedDateNull
                    // instead.
                    this[this.tableParentFileMetadata.CreatedDateColumn] = value;
                }
            }
            
            /// <summary>
            /// String-typed accessor for CreatedUser. Its getter and setter follow the same pattern
            /// as CreatedDate.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatedUser {
                get {
                    try {
                        // A reference-type cast does not turn DBNull into a null string: DBNull is
                        // not a string, so the cast throws. A string column left empty therefore
                        // never reads back as null through this property.
                        return ((string)(this[this.tableParentFileMetadata.CreatedUserColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Only an InvalidCastException is translated here; any other exception
                        // from the indexer passes through unchanged.
                        throw new global::System.Data.StrongTypingException("The value for column \'CreatedUser\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.CreatedUserColumn] = value;
                }
            }
            
            /// <summary>
            /// Reads and writes Description as text. A DBNull value raises StrongTypingException
            /// rather than returning null, so callers who accept an empty description should test
            /// IsDescriptionNull first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tableParentFileMetadata.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Description\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.DescriptionColumn] = value;
                }
            }
            
            /// <summary>
            /// Integer accessor for DirectoryCode. Unboxing needs the boxed value to be exactly
            /// Int32: a stored 15 reads back as 15, while a stored DBNull takes the catch path
            /// below.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DirectoryCode {
                get {
                    try {
                        return ((int)(this[this.tableParentFileMetadata.DirectoryCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DirectoryCode\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    // The value is boxed into the row; it is compared with nothing and validated
                    // by nothing here beyond the indexer's own type handling for the column.
                    this[this.tableParentFileMetadata.DirectoryCodeColumn] = value;
                }
            }
            
            /// <summary>
            /// Reads and writes DisplayName. An empty column surfaces as StrongTypingException;
            /// IsDisplayNameNull is the non-throwing test.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DisplayName {
                get {
                    try {
                        return ((string)(this[this.tableParentFileMetadata.DisplayNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DisplayName\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.DisplayNameColumn] = value;
                }
            }
            
            /// <summary>
            /// The accessor types DocumentGuid as string, not Guid, so whatever text is stored is
            /// returned as is; nothing here parses it or checks its format.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DocumentGuid {
                get {
                    try {
                        return ((string)(this[this.tableParentFileMetadata.DocumentGuidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DocumentGuid\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.DocumentGuidColumn] = value;
                }
            }
            
            /// <summary>
            /// Reads and writes DocumentPath as plain text. The accessor neither normalises nor
            /// checks the path.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DocumentPath {
                get {
                    try {
                        return ((string)(this[this.tableParentFileMetadata.DocumentPathColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DocumentPath\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.DocumentPathColumn] = value;
                }
            }
            
            /// <summary>
            /// Emails is a single string. The accessor does no splitting or address checking, so
            /// any list format is left to callers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Emails {
                get {
                    try {
                        return ((string)(this[this.tableParentFileMetadata.EmailsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Emails\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.EmailsColumn] = value;
                }
            }
            
            /// <summary>
            /// Date accessor for ExpectedReturn. Because DateTime cannot represent absence, a row
            /// without an expected return must be detected with IsExpectedReturnNull before this
            /// getter is read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ExpectedReturn {
                get {
                    try {
                        return ((System.DateTime)(this[this.tableParentFileMetadata.ExpectedReturnColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExpectedReturn\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.ExpectedReturnColumn] = value;
                }
            }
            
            /// <summary>
            /// Date accessor for ExpirationDate. It follows the same unbox-or-throw rule as
            /// CreatedDate.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ExpirationDate {
                get {
                    try {
                        return ((System.DateTime)(this[this.tableParentFileMetadata.ExpirationDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExpirationDate\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.ExpirationDateColumn] = value;
                }
            }
            
            /// <summary>
            /// Reads and writes FileName as text. The value is stored separately from
            /// SourceFileName and DisplayName, and nothing here keeps them in step.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FileName {
                get {
                    try {
                        return ((string)(this[this.tableParentFileMetadata.FileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FileName\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.FileNameColumn] = value;
                }
            }
            
            /// <summary>
            /// Reads and writes FirmName. A DBNull value raises StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FirmName {
                get {
                    try {
                        return ((string)(this[this.tableParentFileMetadata.FirmNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FirmName\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.FirmNameColumn] = value;
                }
            }
            
            /// <summary>
            /// Integer accessor for FolderCode. A stored value such as 42 unboxes to 42; DBNull
            /// throws unless IsFolderCodeNull is checked first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FolderCode {
                get {
                    try {
                        return ((int)(this[this.tableParentFileMetadata.FolderCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FolderCode\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.FolderCodeColumn] = value;
                }
            }
            
            /// <summary>
            /// This boolean column has three possible states (true, false and DBNull), but the
            /// property can express only two. IsHasPortalNull tells the third apart, and reading
            /// the property in that state throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool HasPortal {
                get {
                    try {
                        return ((bool)(this[this.tableParentFileMetadata.HasPortalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HasPortal\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.HasPortalColumn] = value;
                }
            }
            
            /// <summary>
            /// Boolean accessor; its null test carries a doubled Is prefix because the property
            /// name already starts with Is.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCaseware {
                get {
                    try {
                        return ((bool)(this[this.tableParentFileMetadata.IsCasewareColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsCaseware\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.IsCasewareColumn] = value;
                }
            }
            
            /// <summary>
            /// Boolean accessor for IsPublished. A row that has never had the flag set throws here,
            /// rather than reading as false, unless the column supplies a default.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPublished {
                get {
                    try {
                        return ((bool)(this[this.tableParentFileMetadata.IsPublishedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsPublished\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.IsPublishedColumn] = value;
                }
            }
            
            /// <summary>
            /// Keywords is read and written as one string, with no tokenising in the accessor.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Keywords {
                get {
                    try {
                        return ((string)(this[this.tableParentFileMetadata.KeywordsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Keywords\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.KeywordsColumn] = value;
                }
            }
            
            /// <summary>
            /// Date accessor for LastDownloaded. A row never downloaded would typically hold
            /// DBNull, which IsLastDownloadedNull detects without throwing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastDownloaded {
                get {
                    try {
                        return ((System.DateTime)(this[this.tableParentFileMetadata.LastDownloadedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastDownloaded\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.LastDownloadedColumn] = value;
                }
            }
            
            /// <summary>
            /// Unlike the date columns above, LastModified is typed as string, so its stored text
            /// is returned without any date parsing or format check.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LastModified {
                get {
                    try {
                        return ((string)(this[this.tableParentFileMetadata.LastModifiedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastModified\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.LastModifiedColumn] = value;
                }
            }
            
            /// <summary>
            /// Reads and writes ModifiedUser as text. DBNull raises StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ModifiedUser {
                get {
                    try {
                        return ((string)(this[this.tableParentFileMetadata.ModifiedUserColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ModifiedUser\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.ModifiedUserColumn] = value;
                }
            }
            
            /// <summary>
            /// Integer accessor for OfficeId. Unboxing requires an Int32 in the row; otherwise the
            /// InvalidCastException is rewrapped below.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int OfficeId {
                get {
                    try {
                        return ((int)(this[this.tableParentFileMetadata.OfficeIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OfficeId\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.OfficeIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Reads and writes OfficeName. The accessor does not tie it to OfficeId.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OfficeName {
                get {
                    try {
                        return ((string)(this[this.tableParentFileMetadata.OfficeNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OfficeName\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.OfficeNameColumn] = value;
                }
            }
            
            /// <summary>
            /// OrganizationCode is typed as string, unlike the integer code columns, so values such
            /// as leading-zero codes are kept exactly as stored.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OrganizationCode {
                get {
                    try {
                        return ((string)(this[this.tableParentFileMetadata.OrganizationCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OrganizationCode\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.OrganizationCodeColumn] = value;
                }
            }
            
            /// <summary>
            /// Reads and writes OrganizationName. DBNull raises StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OrganizationName {
                get {
                    try {
                        return ((string)(this[this.tableParentFileMetadata.OrganizationNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OrganizationName\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.OrganizationNameColumn] = value;
                }
            }
            
            /// <summary>
            /// Date accessor for ProjectBudgetEndDate. It uses the same unbox-or-throw rule as the
            /// other DateTime columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime ProjectBudgetEndDate {
                get {
                    try {
                        return ((System.DateTime)(this[this.tableParentFileMetadata.ProjectBudgetEndDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProjectBudgetEndDate\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.ProjectBudgetEndDateColumn] = value;
                }
            }
            
            /// <summary>
            /// ProjectGuid is held as string, so the accessor performs no Guid parsing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ProjectGuid {
                get {
                    try {
                        return ((string)(this[this.tableParentFileMetadata.ProjectGuidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProjectGuid\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.ProjectGuidColumn] = value;
                }
            }
            
            /// <summary>
            /// ProjectId is typed as string, not int, and is returned exactly as stored.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ProjectId {
                get {
                    try {
                        return ((string)(this[this.tableParentFileMetadata.ProjectIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProjectId\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.ProjectIdColumn] = value;
                }
            }
            
            /// <summary>
            /// Reads and writes ProjectName as text.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ProjectName {
                get {
                    try {
                        return ((string)(this[this.tableParentFileMetadata.ProjectNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProjectName\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.ProjectNameColumn] = value;
                }
            }
            
            /// <summary>
            /// Reads and writes PublishArea. The accessor does not relate it to IsPublished.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PublishArea {
                get {
                    try {
                        return ((string)(this[this.tableParentFileMetadata.PublishAreaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PublishArea\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.PublishAreaColumn] = value;
                }
            }
            
            /// <summary>
            /// Reads and writes PublishComments as free text. DBNull raises StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PublishComments {
                get {
                    try {
                        return ((string)(this[this.tableParentFileMetadata.PublishCommentsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PublishComments\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.PublishCommentsColumn] = value;
                }
            }
            
            /// <summary>
            /// Size is an Int32, so the largest value this property can write or read is
            /// 2,147,483,647. The setter's parameter type blocks anything larger at compile time.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Size {
                get {
                    try {
                        return ((int)(this[this.tableParentFileMetadata.SizeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Size\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.SizeColumn] = value;
                }
            }
            
            /// <summary>
            /// Reads and writes SourceFileName as text.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SourceFileName {
                get {
                    try {
                        return ((string)(this[this.tableParentFileMetadata.SourceFileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SourceFileName\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.SourceFileNameColumn] = value;
                }
            }
            
            /// <summary>
            /// Reads and writes State as text. The accessor applies no set of allowed values.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string State {
                get {
                    try {
                        return ((string)(this[this.tableParentFileMetadata.StateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'State\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.StateColumn] = value;
                }
            }
            
            /// <summary>
            /// Reads and writes Status as text. As with State, any string is accepted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Status {
                get {
                    try {
                        return ((string)(this[this.tableParentFileMetadata.StatusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Status\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.StatusColumn] = value;
                }
            }
            
            /// <summary>
            /// Integer accessor for SubclassCode. A stored 7 reads back as 7, while DBNull takes
            /// the StrongTypingException path.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SubclassCode {
                get {
                    try {
                        return ((int)(this[this.tableParentFileMetadata.SubclassCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SubclassCode\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.SubclassCodeColumn] = value;
                }
            }
            
            /// <summary>
            /// Reads and writes SubclassName. It is not kept in step with SubclassCode here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SubclassName {
                get {
                    try {
                        return ((string)(this[this.tableParentFileMetadata.SubclassNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SubclassName\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.SubclassNameColumn] = value;
                }
            }
            
            /// <summary>
            /// Boolean accessor for UploadFlag. The row's value is returned as is, with no default
            /// applied when the column is empty; that case throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UploadFlag {
                get {
                    try {
                        return ((bool)(this[this.tableParentFileMetadata.UploadFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UploadFlag\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.UploadFlagColumn] = value;
                }
            }
            
            /// <summary>
            /// Version is a short, so it ranges from -32768 to 32767. Unboxing succeeds only when
            /// the boxed value is Int16: a stored Int16 of 3 reads back as 3.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short Version {
                get {
                    try {
                        return ((short)(this[this.tableParentFileMetadata.VersionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Version\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.VersionColumn] = value;
                }
            }
            
            /// <summary>
            /// Typed access to ParentID as a string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ParentID {
                get {
                    // This getter has no try/catch, so a DBNull value surfaces as a bare
                    // InvalidCastException rather than StrongTypingException. A handler that
                    // catches only StrongTypingException will not see it.
                    return ((string)(this[this.tableParentFileMetadata.ParentIDColumn]));
                }
                set {
                    this[this.tableParentFileMetadata.ParentIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Year is stored as text, not as a number, and is returned without conversion.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Year {
                get {
                    try {
                        return ((string)(this[this.tableParentFileMetadata.YearColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Year\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.YearColumn] = value;
                }
            }
            
            /// <summary>
            /// Reads and writes AddDocumentAction as text. The accessor checks it against no list
            /// of actions.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AddDocumentAction {
                get {
                    try {
                        return ((string)(this[this.tableParentFileMetadata.AddDocumentActionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AddDocumentAction\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.AddDocumentActionColumn] = value;
                }
            }
            
            /// <summary>
            /// Boolean accessor for IsPermanent. An empty column throws on read rather than
            /// defaulting to false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPermanent {
                get {
                    try {
                        return ((bool)(this[this.tableParentFileMetadata.IsPermanentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsPermanent\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.IsPermanentColumn] = value;
                }
            }
            
            /// <summary>
            /// Integer accessor for OriginalParentFileID. It is a separate column from
            /// ParentFileID, and nothing here keeps the two equal.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int OriginalParentFileID {
                get {
                    try {
                        return ((int)(this[this.tableParentFileMetadata.OriginalParentFileIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OriginalParentFileID\' in table \'ParentFileMetadata\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableParentFileMetadata.OriginalParentFileIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Typed access to ParentFileID as an Int32.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ParentFileID {
                get {
                    // As with ParentID, this cast is not wrapped, so DBNull raises a plain
                    // InvalidCastException directly from the unboxing.
                    return ((int)(this[this.tableParentFileMetadata.ParentFileIDColumn]));
                }
                set {
                    this[this.tableParentFileMetadata.ParentFileIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAccountIdNull() {
                // DataRow.IsNull tests the row's default version of the value, which during
                // BeginEdit is the proposed value and otherwise the current one.
                return this.IsNull(this.tableParentFileMetadata.AccountIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAccountIdNull() {
                // Convert.DBNull is the DBNull.Value singleton. Assigning it through the indexer
                // counts as an ordinary change to the row, and a column configured to disallow
                // DBNull rejects it with NoNullAllowedException.
                this[this.tableParentFileMetadata.AccountIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCabinetCodeNull() {
                // Returns true when CabinetCode holds DBNull in the row's default version.
                return this.IsNull(this.tableParentFileMetadata.CabinetCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCabinetCodeNull() {
                // Stores DBNull in CabinetCode through the same indexer path as a normal write.
                this[this.tableParentFileMetadata.CabinetCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCheckedoutDateNull() {
                // Returns true when CheckedoutDate is DBNull, the only way a date column records
                // having no value.
                return this.IsNull(this.tableParentFileMetadata.CheckedoutDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCheckedoutDateNull() {
                // Clears CheckedoutDate by writing DBNull; a DateTime value has no null of its
                // own.
                this[this.tableParentFileMetadata.CheckedoutDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCheckedoutUserNull() {
                // Tests CheckedoutUser for DBNull without any cast, so it never throws for an
                // empty column.
                return this.IsNull(this.tableParentFileMetadata.CheckedoutUserColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCheckedoutUserNull() {
                // Sets CheckedoutUser to DBNull, which is stored as a value distinct from an empty
                // string.
                this[this.tableParentFileMetadata.CheckedoutUserColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClassCodeNull() {
                // Returns true when ClassCode holds DBNull.
                return this.IsNull(this.tableParentFileMetadata.ClassCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClassCodeNull() {
                // Writes DBNull into ClassCode, subject to the column allowing DBNull.
                this[this.tableParentFileMetadata.ClassCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClassNameNull() {
                // Returns true when ClassName holds DBNull.
                return this.IsNull(this.tableParentFileMetadata.ClassNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClassNameNull() {
                // Clears ClassName by storing DBNull.
                this[this.tableParentFileMetadata.ClassNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClientGuidNull() {
                // Returns true when ClientGuid holds DBNull.
                return this.IsNull(this.tableParentFileMetadata.ClientGuidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClientGuidNull() {
                // Stores DBNull in ClientGuid.
                this[this.tableParentFileMetadata.ClientGuidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClientIdNull() {
                // Returns true when ClientId holds DBNull.
                return this.IsNull(this.tableParentFileMetadata.ClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClientIdNull() {
                // Stores DBNull in ClientId; for an attached unchanged row this moves RowState to
                // Modified like any other write.
                this[this.tableParentFileMetadata.ClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsClientNameNull() {
                // Returns true when ClientName holds DBNull.
                return this.IsNull(this.tableParentFileMetadata.ClientNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetClientNameNull() {
                // Stores DBNull in ClientName.
                this[this.tableParentFileMetadata.ClientNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedDateNull() {
                // Guard for the CreatedDate getter: when this returns true, reading CreatedDate
                // throws StrongTypingException.
                return this.IsNull(this.tableParentFileMetadata.CreatedDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedDateNull() {
                // The only way to clear CreatedDate, since its property cannot be set to null.
                this[this.tableParentFileMetadata.CreatedDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedUserNull() {
                // Guard for the CreatedUser getter, which throws rather than returning null on an
                // empty column.
                return this.IsNull(this.tableParentFileMetadata.CreatedUserColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedUserNull() {
                // Stores DBNull in CreatedUser. After this call, IsCreatedUserNull returns true
                // and the getter throws.
                this[this.tableParentFileMetadata.CreatedUserColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                // Guard for the Description getter.
                return this.IsNull(this.tableParentFileMetadata.DescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                // Clears Description to DBNull rather than to an empty string.
                this[this.tableParentFileMetadata.DescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDirectoryCodeNull() {
                // Guard for DirectoryCode: true means the int getter would throw.
                return this.IsNull(this.tableParentFileMetadata.DirectoryCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDirectoryCodeNull() {
                // Clears DirectoryCode. An int cannot be null, so this is the only way to mark the
                // code as absent.
                this[this.tableParentFileMetadata.DirectoryCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDisplayNameNull() {
                // Guard for the DisplayName getter.
                return this.IsNull(this.tableParentFileMetadata.DisplayNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDisplayNameNull() {
                // Stores DBNull in DisplayName.
                this[this.tableParentFileMetadata.DisplayNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDocumentGuidNull() {
                // Guard for the DocumentGuid getter.
                return this.IsNull(this.tableParentFileMetadata.DocumentGuidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDocumentGuidNull() {
                // Stores DBNull in DocumentGuid.
                this[this.tableParentFileMetadata.DocumentGuidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDocumentPathNull() {
                // Guard for the DocumentPath getter.
                return this.IsNull(this.tableParentFileMetadata.DocumentPathColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDocumentPathNull() {
                // Stores DBNull in DocumentPath.
                this[this.tableParentFileMetadata.DocumentPathColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEmailsNull() {
                // Guard for the Emails getter. An empty column returns true here instead of
                // throwing.
                return this.IsNull(this.tableParentFileMetadata.EmailsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEmailsNull() {
                // Stores DBNull in Emails.
                this[this.tableParentFileMetadata.EmailsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExpectedReturnNull() {
                // Guard for ExpectedReturn: a row with no expected return date returns true.
                return this.IsNull(this.tableParentFileMetadata.ExpectedReturnColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExpectedReturnNull() {
                // Clears ExpectedReturn. Setting the property itself always stores a real
                // DateTime.
                this[this.tableParentFileMetadata.ExpectedReturnColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExpirationDateNull() {
                // Guard for the ExpirationDate getter.
                return this.IsNull(this.tableParentFileMetadata.ExpirationDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExpirationDateNull() {
                // Clears ExpirationDate to DBNull.
                this[this.tableParentFileMetadata.ExpirationDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFileNameNull() {
                // Guard for the FileName getter.
                return this.IsNull(this.tableParentFileMetadata.FileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFileNameNull() {
                // Stores DBNull in FileName.
                this[this.tableParentFileMetadata.FileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFirmNameNull() {
                // Guard for the FirmName getter.
                return this.IsNull(this.tableParentFileMetadata.FirmNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFirmNameNull() {
                // Stores DBNull in FirmName.
                this[this.tableParentFileMetadata.FirmNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFolderCodeNull() {
                // Guard for the FolderCode getter. For example, a row whose FolderCode is DBNull
                // returns true, and reading FolderCode would then throw.
                return this.IsNull(this.tableParentFileMetadata.FolderCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFolderCodeNull() {
                // Clears FolderCode to DBNull.
                this[this.tableParentFileMetadata.FolderCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHasPortalNull() {
                // Guard for HasPortal: true means the flag holds neither true nor false.
                return this.IsNull(this.tableParentFileMetadata.HasPortalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHasPortalNull() {
                // Puts HasPortal into its third, DBNull state, after which the bool getter throws.
                this[this.tableParentFileMetadata.HasPortalColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsCasewareNull() {
                // Guard for the boolean flag above. It returns true when the flag holds DBNull.
                return this.IsNull(this.tableParentFileMetadata.IsCasewareColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsCasewareNull() {
                // Clears that flag to DBNull.
                this[this.tableParentFileMetadata.IsCasewareColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsPublishedNull() {
                // Guard for IsPublished. It returns true when the publish flag is empty rather
                // than false.
                return this.IsNull(this.tableParentFileMetadata.IsPublishedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsPublishedNull() {
                // Clears IsPublished to DBNull, after which reading the property throws.
                this[this.tableParentFileMetadata.IsPublishedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsKeywordsNull() {
                // Guard for the Keywords getter.
                return this.IsNull(this.tableParentFileMetadata.KeywordsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetKeywordsNull() {
                // Stores DBNull in Keywords.
                this[this.tableParentFileMetadata.KeywordsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastDownloadedNull() {
                // Guard for LastDownloaded: true means no download date is recorded.
                return this.IsNull(this.tableParentFileMetadata.LastDownloadedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastDownloadedNull() {
                // Clears LastDownloaded to DBNull, the only way to remove a recorded date through
                // this row.
                this[this.tableParentFileMetadata.LastDownloadedColumn] = global::System.Convert.DBNull;
            }
        }
    }
}
#pragma warning restore 1591
