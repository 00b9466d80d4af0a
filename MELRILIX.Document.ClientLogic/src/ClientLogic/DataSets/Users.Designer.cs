#pragma warning disable 1591

namespace MELRILIX.Document.ClientLogic.DataSets {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///The users who signed in online on this computer (Users.xml in the application data folder),
    ///so that a later offline sign-in can find them.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlRootAttribute("Users")]
    public partial class Users : global::System.Data.DataSet {
        
        private UserDataTable tableUser;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Users() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.ComponentModel.Browsable(false)]
        public UserDataTable User { get { return this.tableUser; } }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            Users cln = ((Users)(base.Clone()));
            cln.tableUser = ((UserDataTable)(cln.Tables["User"]));
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "Users";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/Users.xsd";
            this.EnforceConstraints = true;
            this.tableUser = new UserDataTable();
            base.Tables.Add(this.tableUser);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class. UserId is the primary key.
        ///</summary>
        public partial class UserDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            public UserDataTable() { this.TableName = "User"; this.BeginInit(); this.InitClass(); this.EndInit(); }
            
            private void InitClass() {
                global::System.Data.DataColumn columnUserId = base.Columns.Add("UserId", typeof(string));
                base.Columns.Add("AccountId", typeof(int));
                base.Columns.Add("Token", typeof(string));
                base.Columns.Add("LastLogin", typeof(string));
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                columnUserId}, true));
                columnUserId.AllowDBNull = false;
            }
            
            public UserRow NewUserRow() { return ((UserRow)(this.NewRow())); }
            public void AddUserRow(UserRow row) { this.Rows.Add(row); }
            public virtual global::System.Collections.IEnumerator GetEnumerator() { return this.Rows.GetEnumerator(); }
            protected override global::System.Data.DataTable CreateInstance() { return new UserDataTable(); }
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) { return new UserRow(builder); }
            protected override global::System.Type GetRowType() { return typeof(UserRow); }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class. LastLogin is kept as text ("G" format).
        ///</summary>
        public partial class UserRow : global::System.Data.DataRow {
            
            internal UserRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
            
            public string UserId { get { return (this["UserId"] as string); } set { this["UserId"] = value; } }
            public int AccountId { get { return ((int)(this["AccountId"])); } set { this["AccountId"] = value; } }
            public string Token { get { return (this["Token"] as string); } set { this["Token"] = value; } }
            public string LastLogin { get { return (this["LastLogin"] as string); } set { this["LastLogin"] = value; } }
        }
    }
}

#pragma warning restore 1591
