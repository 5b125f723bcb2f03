namespace Version2_0 {
    public partial class CellData : global::System.Data.DataSet {

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class UserCallIDDataTable : global::System.Data.DataTable, System.Collections.IEnumerable {
            
            public void AddUserCallIDRow(UserCallIDRow row) {
                // The row must come from this table's NewRow and not yet be attached, or Rows.Add
                // throws.
                this.Rows.Add(row);
            }
            
            public UserCallIDRow AddUserCallIDRow(string ID) {
                // NewRow goes through NewRowFromBuilder, so the cast to UserCallIDRow always holds
                // for rows created by this table.
                UserCallIDRow rowUserCallIDRow = ((UserCallIDRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        ID};
                // The array order must follow column order; with one column, the only element goes
                // to ID. A null ID is accepted here and stored as DBNull.
                rowUserCallIDRow.ItemArray = columnValuesArray;
                // Adding raises the changing and changed notifications below, with the action Add.
                this.Rows.Add(rowUserCallIDRow);
                return rowUserCallIDRow;
            }
            
            public System.Collections.IEnumerator GetEnumerator() {
                // Enumerates the underlying DataRow collection, so items come out typed as object
                // and need a cast to UserCallIDRow.
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                // base.Clone copies the columns through CreateInstance, but the columnID field of
                // the copy is still unset; InitVars must run before the copy is used, or ID access
                // on its rows fails.
                UserCallIDDataTable cln = ((UserCallIDDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                // Lets DataTable.Clone and Copy produce this subclass instead of a plain
                // DataTable.
                return new UserCallIDDataTable();
            }
            
            /// <summary>
            /// Rebinds the cached column field to the column named "ID" already in the collection;
            /// the name must match the one InitClass creates, or the field is left null.
            /// </summary>
            internal void InitVars() {
                this.columnID = base.Columns["ID"];
            }
            
            private void InitClass() {
                // The single column holds a string with no default and no expression, so new rows
                // start with ID as DBNull until a value is set.
                this.columnID = new global::System.Data.DataColumn("ID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID);
            }
            
            public UserCallIDRow NewUserCallIDRow() {
                return ((UserCallIDRow)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                // Makes every row created by this table a UserCallIDRow, which the casts in the
                // change notifications rely on.
                return new UserCallIDRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(UserCallIDRow);
            }
            
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                // The base handler runs first, so DataTable.RowChanged subscribers see the change
                // before the typed handler does.
                base.OnRowChanged(e);
                if ((this.cm != null)) {
                    // Each notification is forwarded with the same row and action, wrapped in the
                    // typed event arguments.
                    this.cm(this, new UserCallIDRowChangeEvent(((UserCallIDRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.cn != null)) {
                    this.cn(this, new UserCallIDRowChangeEvent(((UserCallIDRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.co != null)) {
                    this.co(this, new UserCallIDRowChangeEvent(((UserCallIDRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                // Runs before the row is removed, so a handler can still read its values; after
                // deletion, reading current values throws.
                base.OnRowDeleting(e);
                if ((this.cp != null)) {
                    this.cp(this, new UserCallIDRowChangeEvent(((UserCallIDRow)(e.Row)), e.Action));
                }
            }
            
            public void RemoveUserCallIDRow(UserCallIDRow row) {
                // Rows.Remove deletes and then accepts the row, so it leaves the table at once
                // instead of staying marked Deleted.
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public partial class UserCallIDRow : global::System.Data.DataRow {
            
            private UserCallIDDataTable tableUserCallID;
            
            internal UserCallIDRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Caches the owning table so the properties below can reach IDColumn without
                // casting each time; a row built by this table always has a UserCallIDDataTable
                // here.
                this.tableUserCallID = ((UserCallIDDataTable)(this.Table));
            }
            
            public string ID {
                get {
                    try {
                        // A DBNull stored value fails the string cast, which is reported as
                        // StrongTypingException, so callers should check IsIDNull first when the
                        // value may be unset.
                        return ((string)(this[this.tableUserCallID.IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Cannot get value because it is DBNull.", e);
                    }
                }
                set {
                    this[this.tableUserCallID.IDColumn] = value;
                }
            }
            
            public bool IsIDNull() {
                return this.IsNull(this.tableUserCallID.IDColumn);
            }

            public void SetIDNull() {
                // Storing DBNull rather than null is the DataRow convention for an empty field;
                // IsIDNull then returns true and reading ID throws.
                this[this.tableUserCallID.IDColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public class UserCallIDRowChangeEvent : global::System.EventArgs {
            
            private UserCallIDRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            /// <summary>
            /// Holds the row and action unchanged; both are read-only after construction.
            /// </summary>
            public UserCallIDRowChangeEvent(UserCallIDRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public UserCallIDRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Represents the method that will handle the  event of a UserCallIDRow.
        ///</summary>
        public delegate void UserCallIDRowChangeEventHandler(object sender, UserCallIDRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the  event of a BlockedUsersRow.
        ///</summary>
        public delegate void BlockedUsersRowChangeEventHandler(object sender, BlockedUsersRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the  event of a CallListRow.
        ///</summary>
        public delegate void CallListRowChangeEventHandler(object sender, CallListRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the  event of a ConferenceRow.
        ///</summary>
        public delegate void ConferenceRowChangeEventHandler(object sender, ConferenceRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the  event of a ContactsRow.
        ///</summary>
        public delegate void ContactsRowChangeEventHandler(object sender, ContactsRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the  event of a ErrorsRow.
        ///</summary>
        public delegate void ErrorsRowChangeEventHandler(object sender, ErrorsRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the  event of a LastDialedRow.
        ///</summary>
        public delegate void LastDialedRowChangeEventHandler(object sender, LastDialedRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the  event of a MissedCallsRow.
        ///</summary>
        public delegate void MissedCallsRowChangeEventHandler(object sender, MissedCallsRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the  event of a NotifyRow.
        ///</summary>
        public delegate void NotifyRowChangeEventHandler(object sender, NotifyRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the  event of a NumbersRow.
        ///</summary>
        public delegate void NumbersRowChangeEventHandler(object sender, NumbersRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the  event of a PhoneRow.
        ///</summary>
        public delegate void PhoneRowChangeEventHandler(object sender, PhoneRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the  event of a PinRow.
        ///</summary>
        public delegate void PinRowChangeEventHandler(object sender, PinRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the  event of a RechargeOptionsRow.
        ///</summary>
        public delegate void RechargeOptionsRowChangeEventHandler(object sender, RechargeOptionsRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the  event of a ResultsRow.
        ///</summary>
        public delegate void ResultsRowChangeEventHandler(object sender, ResultsRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the  event of a SmsOutRow.
        ///</summary>
        public delegate void SmsOutRowChangeEventHandler(object sender, SmsOutRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the  event of a SmsRegNumRow.
        ///</summary>
        public delegate void SmsRegNumRowChangeEventHandler(object sender, SmsRegNumRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the  event of a SourcesRow.
        ///</summary>
        public delegate void SourcesRowChangeEventHandler(object sender, SourcesRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the  event of a UserConferenceIDRow.
        ///</summary>
        public delegate void UserConferenceIDRowChangeEventHandler(object sender, UserConferenceIDRowChangeEvent e);
    }
}
