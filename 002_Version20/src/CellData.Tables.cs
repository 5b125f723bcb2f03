/*
 * Defines a typed DataSet. The constructor builds seventeen typed tables, keeps each one in a
 * field exposed by a read-only property, adds them to Tables, and then links Contacts to Numbers
 * through Contacts_Id. Most tables follow one pattern: the constructor names the table and calls
 * InitClass to add its columns, NewRowFromBuilder and GetRowType make the rows typed, and
 * CreateInstance lets the DataTable base build typed copies. Typed rows cache their table and read
 * each column through the shared Get helper, which turns DBNull into StrongTypingException. The
 * table, column and relation names here are the names ReadXml matches and WriteXml writes, so
 * renaming any of them changes the XML the set accepts.
 */
using System;
using System.Data;

namespace Version2_0 {
    // The rest of the typed DataSet: the tables, the Contacts_Numbers relation and their typed rows.
    public partial class CellData : DataSet {

        /// <summary>
        /// Each field is assigned once, in the constructor, by the same expression that adds the
        /// table to Tables, so the field and the Tables entry are one object.
        /// </summary>
        private ResultsDataTable tableResults;
        private NotifyDataTable tableNotify;
        private ErrorsDataTable tableErrors;
        private UserCallIDDataTable tableUserCallID;
        private UserConferenceIDDataTable tableUserConferenceID;
        private ContactsDataTable tableContacts;
        private NumbersDataTable tableNumbers;
        private SourcesDataTable tableSources;
        private SmsRegNumDataTable tableSmsRegNum;
        private PinDataTable tablePin;
        private CallListDataTable tableCallList;
        private MissedCallsDataTable tableMissedCalls;
        private ConferenceDataTable tableConference;
        private PhoneDataTable tablePhone;
        private SmsOutDataTable tableSmsOut;
        private BlockedUsersDataTable tableBlockedUsers;
        private LastDialedDataTable tableLastDialed;

        /// <summary>
        /// Order matters here: every table is added before the relation, because a relation can
        /// only join tables that already belong to this set.
        /// </summary>
        public CellData() {
            // DataSetName becomes the root element in WriteXml output, and each table name below
            // becomes the element name of that table's rows.
            this.DataSetName = "CellData";
            // Tables added to the set use this locale unless they set their own, so string
            // comparisons and sorts do not depend on the machine's culture.
            this.Locale = System.Globalization.CultureInfo.InvariantCulture;
            // Each line creates a table, stores it in its field and registers it under its table
            // name; Tables.Add throws if a second table has the same name.
            base.Tables.Add(this.tableResults = new ResultsDataTable());
            base.Tables.Add(this.tableNotify = new NotifyDataTable());
            base.Tables.Add(this.tableErrors = new ErrorsDataTable());
            base.Tables.Add(this.tableUserCallID = new UserCallIDDataTable());
            base.Tables.Add(this.tableUserConferenceID = new UserConferenceIDDataTable());
            base.Tables.Add(this.tableContacts = new ContactsDataTable());
            base.Tables.Add(this.tableNumbers = new NumbersDataTable());
            base.Tables.Add(this.tableSources = new SourcesDataTable());
            base.Tables.Add(this.tableSmsRegNum = new SmsRegNumDataTable());
            base.Tables.Add(this.tablePin = new PinDataTable());
            base.Tables.Add(this.tableCallList = new CallListDataTable());
            base.Tables.Add(this.tableMissedCalls = new MissedCallsDataTable());
            base.Tables.Add(this.tableConference = new ConferenceDataTable());
            base.Tables.Add(this.tablePhone = new PhoneDataTable());
            base.Tables.Add(this.tableSmsOut = new SmsOutDataTable());
            base.Tables.Add(this.tableBlockedUsers = new BlockedUsersDataTable());
            base.Tables.Add(this.tableLastDialed = new LastDialedDataTable());
            // Nested, so a contact's numbers are read and written as <Numbers> inside its <Contacts>.
            DataRelation relation = new DataRelation("Contacts_Numbers", this.tableContacts.Contacts_IdColumn, this.tableNumbers.Contacts_IdColumn);
            relation.Nested = true;
            // A relation built this way creates constraints by default: a unique constraint on
            // Contacts.Contacts_Id and a foreign key on Numbers.Contacts_Id, whose default cascade
            // rule deletes a contact's numbers along with the contact.
            base.Relations.Add(relation);
        }

        /// <summary>
        /// Each property returns the field that the constructor set; none of them creates or
        /// replaces a table.
        /// </summary>
        public ResultsDataTable Results { get { return this.tableResults; } }
        public NotifyDataTable Notify { get { return this.tableNotify; } }
        public ErrorsDataTable Errors { get { return this.tableErrors; } }
        public UserCallIDDataTable UserCallID { get { return this.tableUserCallID; } }
        public UserConferenceIDDataTable UserConferenceID { get { return this.tableUserConferenceID; } }
        public ContactsDataTable Contacts { get { return this.tableContacts; } }
        public NumbersDataTable Numbers { get { return this.tableNumbers; } }
        public SourcesDataTable Sources { get { return this.tableSources; } }
        public SmsRegNumDataTable SmsRegNum { get { return this.tableSmsRegNum; } }
        public PinDataTable Pin { get { return this.tablePin; } }
        public CallListDataTable CallList { get { return this.tableCallList; } }
        public MissedCallsDataTable MissedCalls { get { return this.tableMissedCalls; } }
        public ConferenceDataTable Conference { get { return this.tableConference; } }
        public PhoneDataTable Phone { get { return this.tablePhone; } }
        public SmsOutDataTable SmsOut { get { return this.tableSmsOut; } }
        public BlockedUsersDataTable BlockedUsers { get { return this.tableBlockedUsers; } }
        public LastDialedDataTable LastDialed { get { return this.tableLastDialed; } }

        // Typed read as UserCallIDRow.ID does it: a DBNull value throws StrongTypingException.
        private static T Get<T>(DataRow row, DataColumn column) {
            // The indexer returns the stored object, and the cast unboxes or converts it to T.
            // DBNull.Value is neither a string nor a value type, so a Results row loaded without a
            // msgID element fails here as (int)DBNull.Value.
            try {
                return (T)row[column];
            }
            catch (InvalidCastException e) {
                // The InvalidCastException is kept as the inner exception, so the stack of the
                // failed cast is still available to whoever catches this.
                throw new StrongTypingException("Cannot get value because it is DBNull.", e);
            }
        }

        public partial class UserCallIDDataTable {
            /// <summary>
            /// Set by InitClass, which the constructor calls, and returned by IDColumn.
            /// </summary>
            private DataColumn columnID;
            private UserCallIDRowChangeEventHandler cm, cn, co, cp;
            /// <summary>
            /// The name passed to the base becomes both the table's key in Tables and the XML
            /// element name of its rows.
            /// </summary>
            public UserCallIDDataTable() : base("UserCallID") { this.InitClass(); }
            /// <summary>
            /// The indexer casts the base row to the typed row. An index outside 0 to Rows.Count -
            /// 1 throws IndexOutOfRangeException from Rows.
            /// </summary>
            public UserCallIDRow this[int index] { get { return (UserCallIDRow)this.Rows[index]; } }
            public DataColumn IDColumn { get { return this.columnID; } }
        }

        /// <summary>
        /// Holds Name, Result, Description and msgID columns with no defaults and no
        /// OnColumnChanging override, so a column missing from loaded data stays DBNull and its
        /// typed getter throws.
        /// </summary>
        public class ResultsDataTable : DataTable {
            /// <summary>
            /// Cached column references, so the typed rows and callers do not look columns up by
            /// name on every read. Only InitClass and InitVars set them.
            /// </summary>
            private DataColumn columnName, columnResult, columnDescription, columnmsgID;
            public ResultsDataTable() : base("Results") { this.InitClass(); }
            public int Count { get { return this.Rows.Count; } }
            public ResultsRow this[int index] { get { return (ResultsRow)this.Rows[index]; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn ResultColumn { get { return this.columnResult; } }
            public DataColumn DescriptionColumn { get { return this.columnDescription; } }
            public DataColumn msgIDColumn { get { return this.columnmsgID; } }
            /// <summary>
            /// base.Clone builds the copy through CreateInstance and gives it its own column
            /// objects, so the fields that InitClass filled no longer name the copy's columns.
            /// InitVars rebinds them by name before the clone is returned.
            /// </summary>
            public override DataTable Clone() { ResultsDataTable cln = (ResultsDataTable)base.Clone(); cln.InitVars(); return cln; }
            /// <summary>
            /// The DataTable base calls this whenever it needs a fresh table of this kind, as in
            /// Clone and Copy, so copies come back as ResultsDataTable rather than as a plain
            /// DataTable.
            /// </summary>
            protected override DataTable CreateInstance() { return new ResultsDataTable(); }
            /// <summary>
            /// Columns are looked up by name, so a column renamed in InitClass has to be renamed
            /// here as well, or the field becomes null after a clone.
            /// </summary>
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnResult = base.Columns["Result"];
                this.columnDescription = base.Columns["Description"];
                this.columnmsgID = base.Columns["msgID"];
            }
            /// <summary>
            /// Runs once, from the constructor. Columns.Add returns the new column, which is stored
            /// directly, and the order of the Add calls sets the order of child elements that
            /// WriteXml writes.
            /// </summary>
            private void InitClass() {
                this.columnName = base.Columns.Add("Name", typeof(string));
                this.columnResult = base.Columns.Add("Result", typeof(bool));
                this.columnDescription = base.Columns.Add("Description", typeof(string));
                this.columnmsgID = base.Columns.Add("msgID", typeof(int));
            }
            /// <summary>
            /// NewRow and ReadXml create rows through this override, so every row in the table is a
            /// ResultsRow and the indexer's cast holds.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ResultsRow(builder); }
            /// <summary>
            /// GetRowType reports ResultsRow, so the row arrays the table builds, such as those
            /// returned by GetChildRows or Select, can be cast to ResultsRow[].
            /// </summary>
            protected override Type GetRowType() { return typeof(ResultsRow); }
        }

        /// <summary>
        /// Typed read-only view of one Results row; values are set through the untyped indexer or
        /// by ReadXml.
        /// </summary>
        public class ResultsRow : DataRow {
            private ResultsDataTable tableResults;
            /// <summary>
            /// The builder has already tied the row to its table, so this.Table is the owning
            /// ResultsDataTable, and the cast is done once here rather than in every getter.
            /// </summary>
            internal ResultsRow(DataRowBuilder rb) : base(rb) { this.tableResults = (ResultsDataTable)this.Table; }
            public string Name { get { return Get<string>(this, this.tableResults.NameColumn); } }
            /// <summary>
            /// A row loaded without a Result value throws StrongTypingException here instead of
            /// returning false.
            /// </summary>
            public bool Result { get { return Get<bool>(this, this.tableResults.ResultColumn); } }
            public string Description { get { return Get<string>(this, this.tableResults.DescriptionColumn); } }
            public int msgID { get { return Get<int>(this, this.tableResults.msgIDColumn); } }
        }

        /// <summary>
        /// Four string columns with no defaults; each NotifyRow getter throws for any column that
        /// was left DBNull.
        /// </summary>
        public class NotifyDataTable : DataTable {
            private DataColumn columnID, columnPCName, columnDescription, columnConferenceCallId;
            public NotifyDataTable() : base("Notify") { this.InitClass(); }
            public int Count { get { return this.Rows.Count; } }
            public NotifyRow this[int index] { get { return (NotifyRow)this.Rows[index]; } }
            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn PCNameColumn { get { return this.columnPCName; } }
            public DataColumn DescriptionColumn { get { return this.columnDescription; } }
            public DataColumn ConferenceCallIdColumn { get { return this.columnConferenceCallId; } }
            /// <summary>
            /// Same rebinding as ResultsDataTable.Clone: the copy's column fields are filled by
            /// InitVars.
            /// </summary>
            public override DataTable Clone() { NotifyDataTable cln = (NotifyDataTable)base.Clone(); cln.InitVars(); return cln; }
            protected override DataTable CreateInstance() { return new NotifyDataTable(); }
            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnPCName = base.Columns["PCName"];
                this.columnDescription = base.Columns["Description"];
                this.columnConferenceCallId = base.Columns["ConferenceCallId"];
            }
            private void InitClass() {
                this.columnID = base.Columns.Add("ID", typeof(string));
                this.columnPCName = base.Columns.Add("PCName", typeof(string));
                this.columnDescription = base.Columns.Add("Description", typeof(string));
                this.columnConferenceCallId = base.Columns.Add("ConferenceCallId", typeof(string));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new NotifyRow(builder); }
            protected override Type GetRowType() { return typeof(NotifyRow); }
        }

        public class NotifyRow : DataRow {
            private NotifyDataTable tableNotify;
            internal NotifyRow(DataRowBuilder rb) : base(rb) { this.tableNotify = (NotifyDataTable)this.Table; }
            /// <summary>
            /// Like every typed getter here, this reads through Get, so the caller gets a string or
            /// an exception, never DBNull or null from DBNull.
            /// </summary>
            public string ID { get { return Get<string>(this, this.tableNotify.IDColumn); } }
            public string PCName { get { return Get<string>(this, this.tableNotify.PCNameColumn); } }
            public string Description { get { return Get<string>(this, this.tableNotify.DescriptionColumn); } }
            public string ConferenceCallId { get { return Get<string>(this, this.tableNotify.ConferenceCallIdColumn); } }
        }

        /// <summary>
        /// ID is an int column and Description a string; neither has a default.
        /// </summary>
        public class ErrorsDataTable : DataTable {
            private DataColumn columnID, columnDescription;
            public ErrorsDataTable() : base("Errors") { this.InitClass(); }
            public int Count { get { return this.Rows.Count; } }
            public ErrorsRow this[int index] { get { return (ErrorsRow)this.Rows[index]; } }
            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn DescriptionColumn { get { return this.columnDescription; } }
            /// <summary>
            /// Same clone-then-rebind step as the other tables with cached columns.
            /// </summary>
            public override DataTable Clone() { ErrorsDataTable cln = (ErrorsDataTable)base.Clone(); cln.InitVars(); return cln; }
            protected override DataTable CreateInstance() { return new ErrorsDataTable(); }
            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnDescription = base.Columns["Description"];
            }
            private void InitClass() {
                this.columnID = base.Columns.Add("ID", typeof(int));
                this.columnDescription = base.Columns.Add("Description", typeof(string));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ErrorsRow(builder); }
            protected override Type GetRowType() { return typeof(ErrorsRow); }
        }

        public class ErrorsRow : DataRow {
            private ErrorsDataTable tableErrors;
            internal ErrorsRow(DataRowBuilder rb) : base(rb) { this.tableErrors = (ErrorsDataTable)this.Table; }
            /// <summary>
            /// Unboxes through Get&lt;int&gt;, so an Errors row whose ID element was missing throws
            /// instead of returning 0.
            /// </summary>
            public int ID { get { return Get<int>(this, this.tableErrors.IDColumn); } }
            public string Description { get { return Get<string>(this, this.tableErrors.DescriptionColumn); } }
        }

        /// <summary>
        /// A single string column named ID. This type is declared whole here, with its own Clone
        /// and InitVars.
        /// </summary>
        public class UserConferenceIDDataTable : DataTable {
            private DataColumn columnID;
            public UserConferenceIDDataTable() : base("UserConferenceID") { this.InitClass(); }
            public UserConferenceIDRow this[int index] { get { return (UserConferenceIDRow)this.Rows[index]; } }
            public DataColumn IDColumn { get { return this.columnID; } }
            /// <summary>
            /// The clone's ID column is a new object, so InitVars finds it again by name.
            /// </summary>
            public override DataTable Clone() { UserConferenceIDDataTable cln = (UserConferenceIDDataTable)base.Clone(); cln.InitVars(); return cln; }
            protected override DataTable CreateInstance() { return new UserConferenceIDDataTable(); }
            internal void InitVars() { this.columnID = base.Columns["ID"]; }
            private void InitClass() { this.columnID = base.Columns.Add("ID", typeof(string)); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new UserConferenceIDRow(builder); }
            protected override Type GetRowType() { return typeof(UserConferenceIDRow); }
        }

        public class UserConferenceIDRow : DataRow {
            private UserConferenceIDDataTable tableUserConferenceID;
            internal UserConferenceIDRow(DataRowBuilder rb) : base(rb) { this.tableUserConferenceID = (UserConferenceIDDataTable)this.Table; }
            /// <summary>
            /// Throws StrongTypingException while ID is DBNull.
            /// </summary>
            public string ID { get { return Get<string>(this, this.tableUserConferenceID.IDColumn); } }
        }

        /// <summary>
        /// One row per contact, keyed by the hidden auto-numbered Contacts_Id that Numbers rows
        /// refer to through the Contacts_Numbers relation.
        /// </summary>
        public class ContactsDataTable : DataTable {
            private DataColumn columnName, columnPCName, columnState, columnOnline, columnContacts_Id;
            public ContactsDataTable() : base("Contacts") { this.InitClass(); }
            public int Count { get { return this.Rows.Count; } }
            public ContactsRow this[int index] { get { return (ContactsRow)this.Rows[index]; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn PCNameColumn { get { return this.columnPCName; } }
            public DataColumn StateColumn { get { return this.columnState; } }
            public DataColumn OnlineColumn { get { return this.columnOnline; } }
            public DataColumn Contacts_IdColumn { get { return this.columnContacts_Id; } }
            /// <summary>
            /// The row is returned detached, with column defaults applied and the next Contacts_Id
            /// already assigned; it joins the table only through AddContactsRow.
            /// </summary>
            public ContactsRow NewContactsRow() { return (ContactsRow)this.NewRow(); }
            /// <summary>
            /// Rows.Add throws for a row that already belongs to a table, and the unique constraint
            /// from the relation rejects a duplicate Contacts_Id.
            /// </summary>
            public void AddContactsRow(ContactsRow row) { this.Rows.Add(row); }
            /// <summary>
            /// Rebinds the five column fields, including the computed Online column, on the copy.
            /// </summary>
            public override DataTable Clone() { ContactsDataTable cln = (ContactsDataTable)base.Clone(); cln.InitVars(); return cln; }
            protected override DataTable CreateInstance() { return new ContactsDataTable(); }
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnPCName = base.Columns["PCName"];
                this.columnState = base.Columns["State"];
                this.columnOnline = base.Columns["Online"];
                this.columnContacts_Id = base.Columns["Contacts_Id"];
            }
            private void InitClass() {
                // Defaults make a new row readable before anything sets it (State 0 = Offline).
                this.columnName = base.Columns.Add("Name", typeof(string));
                this.columnName.DefaultValue = "";
                this.columnPCName = base.Columns.Add("PCName", typeof(string));
                this.columnPCName.DefaultValue = "";
                this.columnState = base.Columns.Add("State", typeof(int));
                // A new contact reads as State 0 until something sets it, so Online starts false.
                this.columnState.DefaultValue = 0;
                // Computed from State, so a sort on Online follows presence changes; the server never sends it.
                this.columnOnline = base.Columns.Add("Online", typeof(bool), "State <> 0");
                // AutoIncrement uses the default seed 0 and step 1, so the first three contacts
                // get ids 0, 1 and 2, and later rows continue from the highest id.
                this.columnContacts_Id = base.Columns.Add("Contacts_Id", typeof(int));
                this.columnContacts_Id.AutoIncrement = true;
                // The id may not be DBNull, so every contact stays addressable by the relation's
                // parent column.
                this.columnContacts_Id.AllowDBNull = false;
                // Hidden keeps the id out of normal WriteXml output, so the link between a contact
                // and its numbers is carried only by the nesting of elements.
                this.columnContacts_Id.ColumnMapping = MappingType.Hidden;
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ContactsRow(builder); }
            protected override Type GetRowType() { return typeof(ContactsRow); }
            // Mono's ReadXml stores DBNull for a missing element; a row being loaded keeps the column default instead.
            protected override void OnColumnChanging(DataColumnChangeEventArgs e) {
                // The substitution applies only to detached rows, so a DBNull set on a contact
                // that is already in the table is kept. For example, a loaded contact with a Name
                // but no State gets State 0 and Online false, instead of a DBNull that would make
                // State throw.
                if (e.ProposedValue == DBNull.Value && e.Row.RowState == DataRowState.Detached) e.ProposedValue = e.Column.DefaultValue;
                // The base call raises ColumnChanging with the value that may have been replaced,
                // so handlers see the value that will be stored.
                base.OnColumnChanging(e);
            }
        }

        /// <summary>
        /// Name and State can be written; PCName and Online are read-only here.
        /// </summary>
        public class ContactsRow : DataRow {
            private ContactsDataTable tableContacts;
            internal ContactsRow(DataRowBuilder rb) : base(rb) { this.tableContacts = (ContactsDataTable)this.Table; }
            public string Name {
                get { return Get<string>(this, this.tableContacts.NameColumn); }
                // The setter goes through the indexer, so it raises ColumnChanging and, on an
                // attached unchanged row, moves the row to Modified.
                set { this[this.tableContacts.NameColumn] = value; }
            }
            public string PCName { get { return Get<string>(this, this.tableContacts.PCNameColumn); } }
            public int State {
                get { return Get<int>(this, this.tableContacts.StateColumn); }
                // Changing State recomputes Online on the same row: setting 3 makes Online true,
                // and setting 0 makes it false.
                set { this[this.tableContacts.StateColumn] = value; }
            }
            /// <summary>
            /// The Online column is computed from its expression, so there is no setter, and the
            /// base rejects direct writes to it.
            /// </summary>
            public bool Online { get { return Get<bool>(this, this.tableContacts.OnlineColumn); } }
            /// <summary>
            /// Finds the relation by name on this table's ChildRelations. The cast works because
            /// NumbersDataTable.GetRowType reports NumbersRow, and a contact with no numbers yields
            /// an empty array, not null.
            /// </summary>
            public NumbersRow[] GetNumbersRows() { return (NumbersRow[])this.GetChildRows(this.Table.ChildRelations["Contacts_Numbers"]); }
        }

        /// <summary>
        /// One row per phone number; a row reaches its contact only through Contacts_Id and the
        /// Contacts_Numbers relation.
        /// </summary>
        public class NumbersDataTable : DataTable {
            private DataColumn columnNumber, columnDescription, columnDefaultNumber, columnReceiveSms, columnContacts_Id;
            public NumbersDataTable() : base("Numbers") { this.InitClass(); }
            public int Count { get { return this.Rows.Count; } }
            public NumbersRow this[int index] { get { return (NumbersRow)this.Rows[index]; } }
            public DataColumn NumberColumn { get { return this.columnNumber; } }
            public DataColumn DescriptionColumn { get { return this.columnDescription; } }
            public DataColumn DefaultNumberColumn { get { return this.columnDefaultNumber; } }
            public DataColumn ReceiveSmsColumn { get { return this.columnReceiveSms; } }
            public DataColumn Contacts_IdColumn { get { return this.columnContacts_Id; } }
            /// <summary>
            /// Rebinds all five column fields, including the hidden Contacts_Id, on the copy.
            /// </summary>
            public override DataTable Clone() { NumbersDataTable cln = (NumbersDataTable)base.Clone(); cln.InitVars(); return cln; }
            protected override DataTable CreateInstance() { return new NumbersDataTable(); }
            internal void InitVars() {
                this.columnNumber = base.Columns["Number"];
                this.columnDescription = base.Columns["Description"];
                this.columnDefaultNumber = base.Columns["DefaultNumber"];
                this.columnReceiveSms = base.Columns["ReceiveSms"];
                this.columnContacts_Id = base.Columns["Contacts_Id"];
            }
            private void InitClass() {
                // Number has no default: a number row being edited may hold DBNull.
                this.columnNumber = base.Columns.Add("Number", typeof(string));
                this.columnDescription = base.Columns.Add("Description", typeof(string));
                // A missing description reads as an empty string rather than throwing.
                this.columnDescription.DefaultValue = "";
                this.columnDefaultNumber = base.Columns.Add("DefaultNumber", typeof(bool));
                this.columnDefaultNumber.DefaultValue = false;
                this.columnReceiveSms = base.Columns.Add("ReceiveSms", typeof(bool));
                this.columnReceiveSms.DefaultValue = false;
                // Not auto-numbered: it holds the parent contact's Contacts_Id. While constraints
                // are enforced, the relation's foreign key requires a non-null id to match an
                // existing contact.
                this.columnContacts_Id = base.Columns.Add("Contacts_Id", typeof(int));
                // Hidden like the parent key, so the number's owner is written only through
                // nesting.
                this.columnContacts_Id.ColumnMapping = MappingType.Hidden;
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new NumbersRow(builder); }
            protected override Type GetRowType() { return typeof(NumbersRow); }
            // Mono's ReadXml stores DBNull for a missing element; a row being loaded keeps the column default instead.
            protected override void OnColumnChanging(DataColumnChangeEventArgs e) {
                // Number has no default, so its DBNull stays DBNull even for a detached row, while
                // Description, DefaultNumber and ReceiveSms fall back to "", false and false.
                if (e.ProposedValue == DBNull.Value && e.Row.RowState == DataRowState.Detached) e.ProposedValue = e.Column.DefaultValue;
                base.OnColumnChanging(e);
            }
        }

        public class NumbersRow : DataRow {
            private NumbersDataTable tableNumbers;
            internal NumbersRow(DataRowBuilder rb) : base(rb) { this.tableNumbers = (NumbersDataTable)this.Table; }
            /// <summary>
            /// Throws StrongTypingException while Number is DBNull, so code that can meet such a
            /// row checks IsNull(NumberColumn) before reading it.
            /// </summary>
            public string Number { get { return Get<string>(this, this.tableNumbers.NumberColumn); } }
            public string Description { get { return Get<string>(this, this.tableNumbers.DescriptionColumn); } }
            public bool DefaultNumber {
                get { return Get<bool>(this, this.tableNumbers.DefaultNumberColumn); }
                // The setter writes only this row; the other numbers of the same contact are left
                // as they are.
                set { this[this.tableNumbers.DefaultNumberColumn] = value; }
            }
            public bool ReceiveSms { get { return Get<bool>(this, this.tableNumbers.ReceiveSmsColumn); } }
            /// <summary>
            /// Finds the relation by name on ParentRelations; the result is null when Contacts_Id
            /// is DBNull or matches no contact.
            /// </summary>
            public ContactsRow ContactsRow { get { return (ContactsRow)this.GetParentRow(this.Table.ParentRelations["Contacts_Numbers"]); } }
        }

        /// <summary>
        /// A single string column, Number. There is no typed indexer, so rows are read through Rows
        /// and cast to SourcesRow.
        /// </summary>
        public class SourcesDataTable : DataTable {
            private DataColumn columnNumber;
            public SourcesDataTable() : base("Sources") { this.InitClass(); }
            public int Count { get { return this.Rows.Count; } }
            public DataColumn NumberColumn { get { return this.columnNumber; } }
            /// <summary>
            /// The clone's Number column is found again by name.
            /// </summary>
            public override DataTable Clone() { SourcesDataTable cln = (SourcesDataTable)base.Clone(); cln.InitVars(); return cln; }
            protected override DataTable CreateInstance() { return new SourcesDataTable(); }
            internal void InitVars() { this.columnNumber = base.Columns["Number"]; }
            private void InitClass() { this.columnNumber = base.Columns.Add("Number", typeof(string)); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SourcesRow(builder); }
            protected override Type GetRowType() { return typeof(SourcesRow); }
        }

        public class SourcesRow : DataRow {
            private SourcesDataTable tableSources;
            internal SourcesRow(DataRowBuilder rb) : base(rb) { this.tableSources = (SourcesDataTable)this.Table; }
            public string Number { get { return Get<string>(this, this.tableSources.NumberColumn); } }
        }

        /// <summary>
        /// Schema-only table: the column is not kept in a field, so there is no typed accessor, and
        /// no Clone override is needed because there is nothing to rebind.
        /// </summary>
        public class SmsRegNumDataTable : DataTable {
            public SmsRegNumDataTable() : base("SmsRegNum") { this.InitClass(); }
            public int Count { get { return this.Rows.Count; } }
            protected override DataTable CreateInstance() { return new SmsRegNumDataTable(); }
            /// <summary>
            /// Number can be read only by name, as row["Number"].
            /// </summary>
            private void InitClass() { base.Columns.Add("Number", typeof(string)); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SmsRegNumRow(builder); }
            protected override Type GetRowType() { return typeof(SmsRegNumRow); }
        }

        /// <summary>
        /// Adds nothing to DataRow; the table's rows get their own type through it.
        /// </summary>
        public class SmsRegNumRow : DataRow {
            internal SmsRegNumRow(DataRowBuilder rb) : base(rb) { }
        }

        /// <summary>
        /// Like SmsRegNum, this table keeps no column fields, so it needs no Clone override and
        /// offers no typed getters.
        /// </summary>
        public class PinDataTable : DataTable {
            public PinDataTable() : base("Pin") { this.InitClass(); }
            public int Count { get { return this.Rows.Count; } }
            protected override DataTable CreateInstance() { return new PinDataTable(); }
            private void InitClass() {
                base.Columns.Add("Name", typeof(string));
                base.Columns.Add("Type", typeof(string));
                // Balance is decimal, so values keep exact decimal digits rather than binary
                // floating point.
                base.Columns.Add("Balance", typeof(decimal));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PinRow(builder); }
            protected override Type GetRowType() { return typeof(PinRow); }
        }

        public class PinRow : DataRow {
            internal PinRow(DataRowBuilder rb) : base(rb) { }
        }

        /// <summary>
        /// Three string columns with no defaults. Rows are built with NewCallListRow, filled
        /// through the setters and then added with AddCallListRow.
        /// </summary>
        public class CallListDataTable : DataTable {
            private DataColumn columnRecordId, columnFrom, columnTo;
            public CallListDataTable() : base("CallList") { this.InitClass(); }
            public DataColumn RecordIdColumn { get { return this.columnRecordId; } }
            public DataColumn FromColumn { get { return this.columnFrom; } }
            public DataColumn ToColumn { get { return this.columnTo; } }
            /// <summary>
            /// The row stays detached until AddCallListRow, and only after that does it show up in
            /// Rows.
            /// </summary>
            public CallListRow NewCallListRow() { return (CallListRow)this.NewRow(); }
            public void AddCallListRow(CallListRow row) { this.Rows.Add(row); }
            /// <summary>
            /// Rebinds RecordId, From and To on the copy.
            /// </summary>
            public override DataTable Clone() { CallListDataTable cln = (CallListDataTable)base.Clone(); cln.InitVars(); return cln; }
            protected override DataTable CreateInstance() { return new CallListDataTable(); }
            internal void InitVars() {
                this.columnRecordId = base.Columns["RecordId"];
                this.columnFrom = base.Columns["From"];
                this.columnTo = base.Columns["To"];
            }
            private void InitClass() {
                this.columnRecordId = base.Columns.Add("RecordId", typeof(string));
                this.columnFrom = base.Columns.Add("From", typeof(string));
                this.columnTo = base.Columns.Add("To", typeof(string));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CallListRow(builder); }
            protected override Type GetRowType() { return typeof(CallListRow); }
        }

        public class CallListRow : DataRow {
            private CallListDataTable tableCallList;
            internal CallListRow(DataRowBuilder rb) : base(rb) { this.tableCallList = (CallListDataTable)this.Table; }
            /// <summary>
            /// Like the other setters here, it writes through the indexer, so a null or DBNull
            /// cannot come back out of the getter without an exception.
            /// </summary>
            public string RecordId {
                get { return Get<string>(this, this.tableCallList.RecordIdColumn); }
                set { this[this.tableCallList.RecordIdColumn] = value; }
            }
            public string From {
                get { return Get<string>(this, this.tableCallList.FromColumn); }
                set { this[this.tableCallList.FromColumn] = value; }
            }
            public string To {
                get { return Get<string>(this, this.tableCallList.ToColumn); }
                set { this[this.tableCallList.ToColumn] = value; }
            }
        }

        /// <summary>
        /// This is the table that forwards its row changes as a typed event; Time is a DateTime
        /// column read through Get&lt;DateTime&gt;.
        /// </summary>
        public class MissedCallsDataTable : DataTable {
            private DataColumn columnName, columnTime, columnMSG;
            /// <summary>
            /// Raised after each row change the DataTable reports, with the row already cast to
            /// MissedCallsRow.
            /// </summary>
            public event MissedCallsRowChangeEventHandler MissedCallsRowChanged;
            public MissedCallsDataTable() : base("MissedCalls") { this.InitClass(); }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn TimeColumn { get { return this.columnTime; } }
            public DataColumn MSGColumn { get { return this.columnMSG; } }
            public MissedCallsRow NewMissedCallsRow() { return (MissedCallsRow)this.NewRow(); }
            public void AddMissedCallsRow(MissedCallsRow row) { this.Rows.Add(row); }
            /// <summary>
            /// The copy comes from CreateInstance, a new object, so it starts with no
            /// MissedCallsRowChanged handlers.
            /// </summary>
            public override DataTable Clone() { MissedCallsDataTable cln = (MissedCallsDataTable)base.Clone(); cln.InitVars(); return cln; }
            protected override DataTable CreateInstance() { return new MissedCallsDataTable(); }
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnTime = base.Columns["Time"];
                this.columnMSG = base.Columns["MSG"];
            }
            private void InitClass() {
                this.columnName = base.Columns.Add("Name", typeof(string));
                this.columnTime = base.Columns.Add("Time", typeof(DateTime));
                this.columnMSG = base.Columns.Add("MSG", typeof(string));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MissedCallsRow(builder); }
            protected override Type GetRowType() { return typeof(MissedCallsRow); }
            /// <summary>
            /// Calls the base first, so ordinary RowChanged handlers run before the typed one. For
            /// example, AddMissedCallsRow raises it with Action Add, and a later AcceptChanges
            /// raises it again with Action Commit.
            /// </summary>
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                // When no handler is attached, no event argument is built.
                if (this.MissedCallsRowChanged != null) {
                    this.MissedCallsRowChanged(this, new MissedCallsRowChangeEvent((MissedCallsRow)e.Row, e.Action));
                }
            }
        }

        public class MissedCallsRow : DataRow {
            private MissedCallsDataTable tableMissedCalls;
            internal MissedCallsRow(DataRowBuilder rb) : base(rb) { this.tableMissedCalls = (MissedCallsDataTable)this.Table; }
            public string Name {
                get { return Get<string>(this, this.tableMissedCalls.NameColumn); }
                set { this[this.tableMissedCalls.NameColumn] = value; }
            }
            /// <summary>
            /// A row whose Time is DBNull throws here; nothing in this table supplies a default
            /// time.
            /// </summary>
            public DateTime Time {
                get { return Get<DateTime>(this, this.tableMissedCalls.TimeColumn); }
                set { this[this.tableMissedCalls.TimeColumn] = value; }
            }
            public string MSG {
                get { return Get<string>(this, this.tableMissedCalls.MSGColumn); }
                set { this[this.tableMissedCalls.MSGColumn] = value; }
            }
        }

        /// <summary>
        /// Pairs a PCName with a ContactName. Both columns are strings without defaults and can be
        /// written through ConferenceRow.
        /// </summary>
        public class ConferenceDataTable : DataTable {
            private DataColumn columnPCName, columnContactName;
            public ConferenceDataTable() : base("Conference") { this.InitClass(); }
            public int Count { get { return this.Rows.Count; } }
            public ConferenceRow this[int index] { get { return (ConferenceRow)this.Rows[index]; } }
            public DataColumn PCNameColumn { get { return this.columnPCName; } }
            public DataColumn ContactNameColumn { get { return this.columnContactName; } }
            /// <summary>
            /// Returns a detached row; it joins the table only when AddConferenceRow is called.
            /// </summary>
            public ConferenceRow NewConferenceRow() { return (ConferenceRow)this.NewRow(); }
            public void AddConferenceRow(ConferenceRow row) { this.Rows.Add(row); }
            /// <summary>
            /// Rebinds both column fields on the copy.
            /// </summary>
            public override DataTable Clone() { ConferenceDataTable cln = (ConferenceDataTable)base.Clone(); cln.InitVars(); return cln; }
            protected override DataTable CreateInstance() { return new ConferenceDataTable(); }
            internal void InitVars() {
                this.columnPCName = base.Columns["PCName"];
                this.columnContactName = base.Columns["ContactName"];
            }
            private void InitClass() {
                this.columnPCName = base.Columns.Add("PCName", typeof(string));
                this.columnContactName = base.Columns.Add("ContactName", typeof(string));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ConferenceRow(builder); }
            protected override Type GetRowType() { return typeof(ConferenceRow); }
        }

        public class ConferenceRow : DataRow {
            private ConferenceDataTable tableConference;
            internal ConferenceRow(DataRowBuilder rb) : base(rb) { this.tableConference = (ConferenceDataTable)this.Table; }
            public string PCName {
                get { return Get<string>(this, this.tableConference.PCNameColumn); }
                set { this[this.tableConference.PCNameColumn] = value; }
            }
            public string ContactName {
                get { return Get<string>(this, this.tableConference.ContactNameColumn); }
                set { this[this.tableConference.ContactNameColumn] = value; }
            }
        }

        /// <summary>
        /// A single string column, PhoneStatus. It has a typed indexer but no Count and no row
        /// factory.
        /// </summary>
        public class PhoneDataTable : DataTable {
            private DataColumn columnPhoneStatus;
            public PhoneDataTable() : base("Phone") { this.InitClass(); }
            public PhoneRow this[int index] { get { return (PhoneRow)this.Rows[index]; } }
            public DataColumn PhoneStatusColumn { get { return this.columnPhoneStatus; } }
            public override DataTable Clone() { PhoneDataTable cln = (PhoneDataTable)base.Clone(); cln.InitVars(); return cln; }
            protected override DataTable CreateInstance() { return new PhoneDataTable(); }
            internal void InitVars() { this.columnPhoneStatus = base.Columns["PhoneStatus"]; }
            private void InitClass() { this.columnPhoneStatus = base.Columns.Add("PhoneStatus", typeof(string)); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PhoneRow(builder); }
            protected override Type GetRowType() { return typeof(PhoneRow); }
        }

        public class PhoneRow : DataRow {
            private PhoneDataTable tablePhone;
            internal PhoneRow(DataRowBuilder rb) : base(rb) { this.tablePhone = (PhoneDataTable)this.Table; }
            /// <summary>
            /// Throws StrongTypingException while PhoneStatus is DBNull.
            /// </summary>
            public string PhoneStatus { get { return Get<string>(this, this.tablePhone.PhoneStatusColumn); } }
        }

        /// <summary>
        /// Time is a string column here, unlike MissedCalls.Time, so it is stored and written as
        /// given, with no date conversion.
        /// </summary>
        public class SmsOutDataTable : DataTable {
            public SmsOutDataTable() : base("SmsOut") { this.InitClass(); }
            protected override DataTable CreateInstance() { return new SmsOutDataTable(); }
            private void InitClass() {
                base.Columns.Add("From", typeof(string));
                base.Columns.Add("To", typeof(string));
                base.Columns.Add("Message", typeof(string));
                base.Columns.Add("Time", typeof(string));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SmsOutRow(builder); }
            protected override Type GetRowType() { return typeof(SmsOutRow); }
        }

        public class SmsOutRow : DataRow {
            internal SmsOutRow(DataRowBuilder rb) : base(rb) { }
        }

        /// <summary>
        /// A single PCName string column that is reachable only by name; with no cached column
        /// there is nothing to rebind after a clone.
        /// </summary>
        public class BlockedUsersDataTable : DataTable {
            public BlockedUsersDataTable() : base("BlockedUsers") { this.InitClass(); }
            protected override DataTable CreateInstance() { return new BlockedUsersDataTable(); }
            private void InitClass() { base.Columns.Add("PCName", typeof(string)); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new BlockedUsersRow(builder); }
            protected override Type GetRowType() { return typeof(BlockedUsersRow); }
        }

        public class BlockedUsersRow : DataRow {
            internal BlockedUsersRow(DataRowBuilder rb) : base(rb) { }
        }

        /// <summary>
        /// A single Number string column, read as row["Number"]; with no cached field it needs no
        /// Clone override.
        /// </summary>
        public class LastDialedDataTable : DataTable {
            public LastDialedDataTable() : base("LastDialed") { this.InitClass(); }
            protected override DataTable CreateInstance() { return new LastDialedDataTable(); }
            private void InitClass() { base.Columns.Add("Number", typeof(string)); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LastDialedRow(builder); }
            protected override Type GetRowType() { return typeof(LastDialedRow); }
        }

        public class LastDialedRow : DataRow {
            internal LastDialedRow(DataRowBuilder rb) : base(rb) { }
        }

        // RechargeOptions has no table (never used); the row exists for its delegate's event class.
        public class RechargeOptionsRow : DataRow {
            /// <summary>
            /// The constructor needs a DataRowBuilder, which only a DataTable creates, so no code
            /// can build one of these on its own.
            /// </summary>
            internal RechargeOptionsRow(DataRowBuilder rb) : base(rb) { }
        }

        // Event argument classes of the row-change delegates in CellData.cs.
        public class ResultsRowChangeEvent : EventArgs {
            /// <summary>
            /// Row and Action are get-only, set once in the constructor, so no handler can change
            /// what a later handler sees.
            /// </summary>
            public ResultsRowChangeEvent(ResultsRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public ResultsRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class NotifyRowChangeEvent : EventArgs {
            public NotifyRowChangeEvent(NotifyRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public NotifyRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class ErrorsRowChangeEvent : EventArgs {
            public ErrorsRowChangeEvent(ErrorsRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public ErrorsRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class UserConferenceIDRowChangeEvent : EventArgs {
            public UserConferenceIDRowChangeEvent(UserConferenceIDRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public UserConferenceIDRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class ContactsRowChangeEvent : EventArgs {
            public ContactsRowChangeEvent(ContactsRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public ContactsRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class NumbersRowChangeEvent : EventArgs {
            public NumbersRowChangeEvent(NumbersRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public NumbersRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class SourcesRowChangeEvent : EventArgs {
            public SourcesRowChangeEvent(SourcesRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public SourcesRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class SmsRegNumRowChangeEvent : EventArgs {
            public SmsRegNumRowChangeEvent(SmsRegNumRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public SmsRegNumRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class PinRowChangeEvent : EventArgs {
            public PinRowChangeEvent(PinRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public PinRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class CallListRowChangeEvent : EventArgs {
            public CallListRowChangeEvent(CallListRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public CallListRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class MissedCallsRowChangeEvent : EventArgs {
            /// <summary>
            /// MissedCallsDataTable.OnRowChanged builds one of these for each row change it
            /// forwards.
            /// </summary>
            public MissedCallsRowChangeEvent(MissedCallsRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public MissedCallsRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class ConferenceRowChangeEvent : EventArgs {
            public ConferenceRowChangeEvent(ConferenceRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public ConferenceRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class PhoneRowChangeEvent : EventArgs {
            public PhoneRowChangeEvent(PhoneRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public PhoneRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class SmsOutRowChangeEvent : EventArgs {
            public SmsOutRowChangeEvent(SmsOutRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public SmsOutRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class BlockedUsersRowChangeEvent : EventArgs {
            public BlockedUsersRowChangeEvent(BlockedUsersRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public BlockedUsersRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class LastDialedRowChangeEvent : EventArgs {
            public LastDialedRowChangeEvent(LastDialedRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public LastDialedRow Row { get; }
            public DataRowAction Action { get; }
        }

        public class RechargeOptionsRowChangeEvent : EventArgs {
            /// <summary>
            /// Same shape as the other argument classes: the row and action are fixed when it is
            /// constructed.
            /// </summary>
            public RechargeOptionsRowChangeEvent(RechargeOptionsRow row, DataRowAction action) { this.Row = row; this.Action = action; }
            public RechargeOptionsRow Row { get; }
            public DataRowAction Action { get; }
        }
    }
}
