using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace Version2_0
{
	public partial class frmMain : System.Windows.Forms.Form
	{
	        /// <summary>
	        /// Keeps the list box in step with dvCallList one-for-one, so a list box index always
	        /// equals the view index; adding items to the list box anywhere else would shift every
	        /// later update onto the wrong row.
	        /// </summary>
	        private void dvCallList_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
		{
			switch(e.ListChangedType) {
				case System.ComponentModel.ListChangedType.ItemAdded :
					CellData.CallListRow r  = (CellData.CallListRow)dvCallList[e.NewIndex].Row;
					lstCurrentPhone2PhoneCalls.Items.Insert(e.NewIndex,
						string.Format("{0} To {1}", 
										LookUpNumber(r.From), 
										LookUpNumber(r.To))
					);
					break;
				case System.ComponentModel.ListChangedType.ItemChanged :
					 r  = (CellData.CallListRow)dvCallList[e.NewIndex].Row;
					lstCurrentPhone2PhoneCalls.Items[e.NewIndex] =
						string.Format("{0} To {1}", 
										LookUpNumber(r.From), 
										LookUpNumber(r.To));
					break;
				case System.ComponentModel.ListChangedType.ItemDeleted :
					// The row is gone from the view by now, so only the index is used and nothing
					// is read from the row.
					lstCurrentPhone2PhoneCalls.Items.RemoveAt(e.NewIndex);
					break;
				case System.ComponentModel.ListChangedType.ItemMoved :
					// A move is done as remove then insert of the same display text, so the entry
					// is not formatted again.
					Object o = lstCurrentPhone2PhoneCalls.Items[e.OldIndex];
					lstCurrentPhone2PhoneCalls.Items.RemoveAt(e.OldIndex);
					lstCurrentPhone2PhoneCalls.Items.Insert(e.NewIndex, o);
					break;
				// Reset covers re-sorting, re-filtering or reloading the view, and the whole list
				// is rebuilt from the view's current order.
				case System.ComponentModel.ListChangedType.Reset :
					lstCurrentPhone2PhoneCalls.Items.Clear();
					for (int i = 0; i < dvCallList.Count; i++) {
						r  = (CellData.CallListRow)dvCallList[i].Row;
						lstCurrentPhone2PhoneCalls.Items.Add(
							string.Format("{0} To {1}", 
											LookUpNumber(r.From), 
											LookUpNumber(r.To))
						);
					}
					break;
			}
		}

		/// <summary>
		/// Linear scan over every stored number on each call, so a reset costs rows times numbers.
		/// Only an exact string match counts; a number stored with other spacing or prefix falls
		/// through and is shown raw.
		/// </summary>
		public string LookUpNumber(string phNumber)
		{
			for (int i = 0; i < cellData1.Numbers.Count; i++) {
				if (cellData1.Numbers[i].Number.Equals(phNumber)) {
					// For example, a contact named Ann with a number described Mobile shows as
					// "Ann_Mobile".
					return cellData1.Numbers[i].ContactsRow.Name + "_" + cellData1.Numbers[i].Description;
				}
			}
			return phNumber;
		}

		public static System.Drawing.Font FONT_LEAF_NORMAL = new System.Windows.Forms.TreeNode().NodeFont;
		public static System.Drawing.Font FONT_LEAF_DEFAULTNUMBER = new System.Drawing.Font("arial", 8, FontStyle.Italic);
		
		// These "constants" are here so that all the UI references are confined to this
		// file, therefore promoting easier UI restructuring/ reconfiguration if it is
		// necessary.  This method will help configure the software to use other prefix
        // values if that is required
		private static string PC2PHONE_PREFEX = Entry.alphamode ? "03" : "01";
        /// <summary>
        /// Both prefixes switch together on Entry.alphamode, which is read once when the class is
        /// first used.
        /// </summary>
        private static string PC2PC_PREFEX = Entry.alphamode ? "04" : "02";

		private class TristateImage 
		{
			private Image mNormal, mOver, mDown;
			public TristateImage(Image normal, Image over, Image down)
			{
				mNormal = normal;
				mOver = over;
				mDown = down;
			}
			public Image Normal
			    {get {return mNormal;}}
			public Image Over
			    {get {return mOver;}}
			public Image Down
			    {get {return mDown;}}
			}
		// These toggle the open/close state of the whole display
		private enum Mode
		{
		    Open,
		    Closed
		}
		// This enum drives the state of the whole screen (i.e. which
		// buttons are displayed etc.  A switch should be used to drive
		// the appropriate application responses based on these states
		private enum State
		{
            Login,				// User has just logged in
            SMS,				// user has just opted for SMS only messages (or logged in without using the VoIP lib)
            Phone2Phone,		// user just made a call on the desk phone/ mobile
            PC2PC				// user ran a virtual number call (or opted to pick up a call)
		}
		// This enum acts as a place holder to indicate what other states
		// might exist at a lower level in connection with the phone device
		private enum PhoneState
		{
		    Idle,				// No calls currently on the phone
		    PC2Phone,			// A pc2phone call is currently in progress
		    PC2PC_Ringout,		// A pc2pc  call has been made and ringing is in progress
		    PC2PC_Incomming,	// A pc2pc  call has been received but the phone is NOT answered yet
		    PC2PC_Conference,	// A pc2pc  call has been established
		    PC2PC_Normal		// A normal phone to phone call is in progress
 		}
	}

    public struct MSG_DataRow
    {
	public int msgID;
	public DataRow row;
	public MSG_DataRow(int id, DataRow r)
	{
	    msgID = id;
	    row = r;
	}
    }

}
