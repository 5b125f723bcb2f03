/*
 * Event handlers of the main form for PC-to-PC conference calls, the contact tree, the user's
 * status and the login panel. Phone events can arrive off the UI thread, so those handlers first
 * re-invoke themselves on the UI thread before touching controls. A conference runs from invite,
 * to answer and JoinConference, to the joined callback, which sets the phone state by participant
 * count and connects axH323. The tree mirrors the contacts DataView through ListChanged handlers,
 * with mContactViews mapping each contact node to its numbers view. Deletions are applied locally
 * at once, then committed or rolled back when the server's reply comes in.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using static Version2_0.ZPhone;
using System.Collections;
using System.ComponentModel;
using Version2_0;
using System.Diagnostics;
using System.Threading;

namespace Version2_0
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Handles an incoming conference invite. When the phone is not idle it rejects the invite
		/// and logs a missed call; otherwise it stores the conference and caller, which the answer
		/// and don't-answer buttons read later.
		/// </summary>
		private void thePhone_OnConferenceReceivedInvite(string pcname, string conference)
		{
			//was the invocation necessary
			if(this.InvokeRequired)
			{
				// Invoke blocks until the same handler has run on the UI thread, and the return
				// keeps this worker-thread call from running the body a second time.
				this.Invoke(new DoubleStringHandler(thePhone_OnConferenceReceivedInvite), new object[]{pcname,conference});
				return;
			}
	
			//are we already on a call
			if(CurrentPhoneState!=PhoneState.Idle)
			{
				//inform the caller
				thePhone.RejectInvite(pcname,"I am currently on another call");
				// remoteUser still names the party of the current call here, so the rejected
				// caller is passed explicitly to the one-argument AddMissedCall overload.
				Message = string.Format("{0} has attempted to call you while you were on a call",ResolvePCName(pcname));

				AddMissedCall(pcname);
				return;
			}
			
			//setup so i can get into conference mode
			txtPC2PC_Incomming.Text=ResolvePCName(pcname);
			txtPC2PC_TalkingTo.Text=ResolvePCName(pcname);
			// Both fields must be set before the state change, because the answer, don't-answer
			// and timeout paths use them.
			this.conferenceID=conference;
			this.remoteUser = pcname;

			this.CurrentPhoneState = PhoneState.PC2PC_Incomming;
		}
		/// <summary>
		/// Only asks to join; success, the new state and the media connection are handled when
		/// OnJoinedConferenceCall fires.
		/// </summary>
		private void butPC2PC_Answer_Click(object sender, System.EventArgs e)
		{
			//accepting a conference call
			thePhone.JoinConference(conferenceID);
		}

		/// <summary>
		/// Runs after a join request. Only the first result's flag is checked, and a failed join
		/// changes nothing.
		/// </summary>
		private void thePhone_OnJoinedConferenceCall(CellData d)
		{
			//was the invocation necessary
			if(this.InvokeRequired)
			{
				this.Invoke(new CellDataHandler(thePhone_OnJoinedConferenceCall), new object[]{d});
				return;
			}

			//did we succeed
			if(d.Results[0].Result)
			{
				//catch up with people already inthe conference
				for(int i=0;i<d.Conference.Count;i++)
					thePhone_OnConferenceRemoteuserJoin(d.Conference[i].PCName);

				//which state are we now in
				switch(d.Conference.Count)
				{
					// Count is the number of other participants: 0 leaves us ringing out, 1 is a
					// normal two-way call, and 2 or more, for example joining two others, gives
					// PC2PC_Conference.
					case 0:		CurrentPhoneState = PhoneState.PC2PC_Ringout;		break;
					case 1:		CurrentPhoneState = PhoneState.PC2PC_Normal;		break;
					default:	CurrentPhoneState = PhoneState.PC2PC_Conference;	break;
				}

				// The media host is PC2PC_PREFEX followed by the conference id, so both peers in
				// one conference connect to the same endpoint.
				axH323.RemoteHost = PC2PC_PREFEX+conferenceID;
				axH323.Connect();
			}
		}

		/// <summary>
		/// Leaves the signalling conference, then drops the media call. The phone state is not
		/// changed here.
		/// </summary>
		private void butPC2PC_Hangup_Click(object sender, System.EventArgs e)
		{
			//disconnect
			thePhone.LeaveConference(conferenceID);
			axH323.Hangup();
		}

		/// <summary>
		/// Only switches the UI into conference mode so others can be invited. No request goes to
		/// the server.
		/// </summary>
		private void butPC2PC_CreateConference_Click(object sender, System.EventArgs e)
		{
			//create conference so i can wait for people
			CurrentPhoneState=PhoneState.PC2PC_Conference;
		}
	
		/// <summary>
		/// The invite is sent only when ResolvePCContact can map the typed text to a contact name;
		/// otherwise a warning box is shown.
		/// </summary>
		private void butPC2PC_InviteToConference_Click(object sender, System.EventArgs e)
		{
			string name;

			//check they are online
			if(ResolvePCContact(txtPC2PCTo.Text, out name))
			{
				ZPhone.Message m = thePhone.InviteUserToConferenceCall(name,false,false,false,false,false,true);
				// The response handler is attached before Send, so a fast reply still reaches
				// InviteUser_ResponseReceived.
				m.ResponseReceived+=new ZPhone.Message.ResponseReceivedHandler(InviteUser_ResponseReceived);
				thePhone.Send(m);
			}
			else
				MessageBox.Show(this,string.Format("Contact {0} is not online or does not exist",txtPC2PCTo.Text),this.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Reply to a conference invite. Only a failure is reported, both in the status Message and
		/// in a warning box.
		/// </summary>
		private void InviteUser_ResponseReceived(ZPhone.Message m, bool result, string description, CellData d)
		{
			//was the invocation necessary
			if(this.InvokeRequired)
			{
				this.Invoke(new ZPhone.Message.ResponseReceivedHandler(InviteUser_ResponseReceived), new object[]{m,result,description,d});
				return;
			}

			if(!result)
			{
				//user doesnt exist or is offline
				this.Message=description;
				MessageBox.Show(this,description,this.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Only marshals itself to the UI thread; it has no work of its own.
		/// </summary>
		private void thePhone_OnBeginConnect()
		{
			//was the invocation necessary
			if(this.InvokeRequired)
				this.Invoke(new VoidHandler(thePhone_OnBeginConnect));
		}
		
		/// <summary>
		/// Walks up Parent links recursively and returns the top-level contact node. A root node
		/// returns itself.
		/// </summary>
		private TreeNode FindSelectedRoot(TreeNode n)
		{
			if(n.Parent==null)
				return n;
			else
				return FindSelectedRoot(n.Parent);
		}

		/// <summary>
		/// Fills the destination boxes from the selected node. A contact node's Tag is a
		/// DataRowView and a number node's Tag is a NumbersRow. A number is written as Name + "_" +
		/// Description, so contact "Ann" with number "Mobile" gives "Ann_Mobile".
		/// </summary>
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if(e.Node==null)
				return;

			if(e.Node.Tag.GetType()==typeof(DataRowView))
			{
				DataRowView d = (DataRowView)e.Node.Tag;

				//select the contact and 
				int i;
				for(i=0;i<cellData1.Contacts.Count;i++)
					if(cellData1.Contacts[i]==d.Row)
						break;

				//default to the first number in the number collection
				CellData.ContactsRow c = (CellData.ContactsRow)d.Row;
				DataView dv = d.CreateChildView("Contacts_Numbers");
				// Only the contact's default number is taken. If it has none, number stays "" and
				// the boxes are cleared.
				dv.RowFilter="DefaultNumber = 1";

				string number="";
				if(dv.Count>0)
					number=c.Name+"_"+((CellData.NumbersRow)dv[0].Row).Description;

				//set the to box
				txtPhone2PhoneTO.Text=number;
				txtSMSTo.Text=number;
				txtPC2PhoneTo.Text=number;

				//set the PC2 PC
				txtPC2PCTo.Text=c.PCName==""?"":c.Name;
				txtPC2PC_InviteToConference.Text=c.PCName==""?"":c.Name;
			}
			else
				if(e.Node.Tag.GetType()==typeof(CellData.NumbersRow))
			{
				//select the contact and 
				CellData.NumbersRow n = (CellData.NumbersRow)e.Node.Tag;

				//set the to box
				txtPhone2PhoneTO.Text=n.ContactsRow.Name+"_"+n.Description;
				txtSMSTo.Text=n.ContactsRow.Name+"_"+n.Description;
				txtPC2PhoneTo.Text=n.ContactsRow.Name+"_"+n.Description;
				txtPC2PCTo.Text="";
				txtPC2PC_InviteToConference.Text="";
			}
		}

		/// <summary>
		/// The setter clears all three status menu checks and then sets one of them. Offline only
		/// shows the offline LED and does not call SetStatus. Invisible reports Invisible to the
		/// server but shows the offline LED locally.
		/// </summary>
		private Status UserState
		{
			get
			{
				return mUserState;
			}
			set
			{
				mUserState = value;
				
				//clear the stuff
				mnuChangeStatusOnline.Checked=false;
				mnuChangeStatusBusy.Checked=false;
				mnuChangeStatusInvisible.Checked=false;

				switch(value)
				{
					case Status.Offline:
						picLED.Image=imgLED_Offline;
						break;
					
					case Status.Online:
						thePhone.SetStatus(Status.Online);
						
						picLED.Image=imgLED_Online;
						mnuChangeStatusOnline.Checked=true;
						break;
					
					case Status.Busy:
						thePhone.SetStatus(Status.Busy);

						picLED.Image=imgLED_Busy;
						mnuChangeStatusBusy.Checked=true;
						break;

					case Status.Invisible:
						thePhone.SetStatus(Status.Invisible);
	
						picLED.Image=imgLED_Offline;
						mnuChangeStatusInvisible.Checked=true;
						break;
				}
			}
		}

		/// <summary>
		/// The setter keeps the old value in mPreviousState and repaints the version text area.
		/// Moving to Login closes the window and every secondary dialog.
		/// </summary>
		private State CurrentGUIState
		{
			get
			{
				return mCurrentState;
			}
			set
			{
				this.mPreviousState=this.mCurrentState;
				this.mCurrentState=value;
				this.Invalidate(new Rectangle((int)mVersionPoint.X, (int)mVersionPoint.Y, (int)mVersionSize.Width, (int)mVersionSize.Height));

				if(value==State.Login)
				{
					//set window to closed mode
					WindowMode = Mode.Closed;

					//close the editcontacts windows
					mClosing=true;
					for(int i=0;i<editDialogs.Count;i++)
						((Form)editDialogs[i]).Close();
					editDialogs.Clear();
					mClosing=false;


					// The security form is closed only if it exists and has not been disposed.
					if(frmSecurity!=null && !frmSecurity.IsDisposed)
						frmSecurity.Close();
				}
			}
		}

		/// <summary>
		/// The call button is enabled only while a destination has been entered.
		/// </summary>
		private void txtPC2PhoneTo_TextChanged(object sender, System.EventArgs e)
		{
			butPC2PhoneCall.Enabled=txtPC2PhoneTo.Text!="";
		}

		private void txtPhone2PhoneTO_TextChanged(object sender, System.EventArgs e)
		{
			// Phone-to-phone also needs at least one row in Sources.
			butInitiatePhone2Phone.Enabled=(txtPhone2PhoneTO.Text!="" && cellData1.Sources.Count>0);
		}

		private void txtSMSTo_TextChanged(object sender, System.EventArgs e)
		{
			// SMS needs a recipient, message text and at least one SmsRegNum row.
			butSMSSend.Enabled=(txtSMSTo.Text!="" && txtSMSMsg.Text.Length>0 && cellData1.SmsRegNum.Count>0);
		}

		/// <summary>
		/// Withdraws our outgoing invite, stops the ring sound and returns to idle.
		/// </summary>
		private void butPC2PC_Cancel_Click(object sender, System.EventArgs e)
		{
			//cancel the invitation
			thePhone.CancelInviteToConferenceCall();

			WAVSounds.StopPlay();

			CurrentPhoneState=PhoneState.Idle;
		}

		/// <summary>
		/// Asks for a rejection message with a default text, reads f.Message after the modal dialog
		/// returns, then disposes the form.
		/// </summary>
		private void butPC2PC_DontAnswer_Click(object sender, System.EventArgs e)
		{
			//denied - stop sound
			WAVSounds.StopPlay();
			frmRequestInvite f = new frmRequestInvite("Don't Answer","Enter a message to be sent","Sorry but i am currently busy");
			f.ShowDialog(this);

			//reject
			thePhone.RejectInvite(remoteUser,f.Message);
			f.Dispose();

			CurrentPhoneState=PhoneState.Idle;
		}

		/// <summary>
		/// Logs a missed call from remoteUser. MSG is the current time followed by the resolved
		/// name. AcceptChanges marks the new row as unchanged.
		/// </summary>
		private void AddMissedCall()
		{
			//add a missed call into the database
			CellData.MissedCallsRow m = cellData1.MissedCalls.NewMissedCallsRow();
			m.Name=ResolvePCName(remoteUser);
			m.Time=DateTime.Now;
			m.MSG=DateTime.Now+" "+ResolvePCName(remoteUser);
			cellData1.MissedCalls.AddMissedCallsRow(m);
			m.AcceptChanges();
		}

		/// <summary>
		/// Same as the other overload but for a named caller. It does not call AcceptChanges, so
		/// the row stays in the Added state.
		/// </summary>
		private void AddMissedCall(string remoteuser)
		{
			//add a missed call into the database
			CellData.MissedCallsRow m = cellData1.MissedCalls.NewMissedCallsRow();
			m.Name=ResolvePCName(remoteuser);
			m.Time=DateTime.Now;
			m.MSG=DateTime.Now+" "+ResolvePCName(remoteuser);
			cellData1.MissedCalls.AddMissedCallsRow(m);
		}

		/// <summary>
		/// The ring timer expired on an unanswered invite: log a missed call, stop the timer so it
		/// fires once, reject the caller and go idle.
		/// </summary>
		private void timerRinger_Tick(object sender, System.EventArgs e)
		{
			//timed out
			AddMissedCall();
		
			//stop the timer
			timerRinger.Enabled=false;
			
			//reject the call
			thePhone.RejectInvite(remoteUser,"Call timed out");

			CurrentPhoneState=PhoneState.Idle;
		}

		/// <summary>
		/// Opens an edit dialog for the contact behind the selected node, which is either a contact
		/// node or a number node. If a dialog for that contact is already open, it is brought to
		/// the front instead.
		/// </summary>
		private void butEditContact_Click(object sender, System.EventArgs e)
		{
			//get selected tree node
			CellData.ContactsRow r;
			DataRowView d;
			CellData.NumbersRow n;
			if(treeView1.SelectedNode==null)
				return;
			if(treeView1.SelectedNode.Tag.GetType()==typeof(DataRowView))
			{
				d = (DataRowView)treeView1.SelectedNode.Tag;
				r = (CellData.ContactsRow)d.Row;
			}
			else
			{
				n = (CellData.NumbersRow)treeView1.SelectedNode.Tag;
				r = n.ContactsRow;
			}

			//first search the open dialogs for a match
			for(int i=0;i<editDialogs.Count;i++)
			{
				if(editDialogs[i] is ContactDetails && r==((ContactDetails)editDialogs[i]).theContact)
				{
					//already have it open - bring it to the front
					((Form)editDialogs[i]).Activate();
					return;
				}
			}
				
			//ok cout contact -not opened so open new dialog
			ContactDetails f = new ContactDetails(thePhone,r);
			f.Text = "zEdit "+r.Name;
			f.ShowInTaskbar = false;
			f.Icon = this.Icon;
			f.Owner = this;
			// editDialog_Closed removes the dialog from editDialogs when the user closes it.
			f.Closed+=new EventHandler(editDialog_Closed);
			editDialogs.Add(f);
			f.Show();
		}

		/// <summary>
		/// The new row is added to the table before the dialog opens, so it already exists in the
		/// contacts view while it is being edited.
		/// </summary>
		private void butAddContact_Click(object sender, System.EventArgs e)
		{
			//create a new contacts row into the contract list
			CellData.ContactsRow r = cellData1.Contacts.NewContactsRow();
			cellData1.Contacts.AddContactsRow(r);

			//create the dialog
			ContactDetails f = new ContactDetails(thePhone,r);
			f.Text = "zAdd";
			f.ShowInTaskbar = false;
			f.Icon = this.Icon;
			f.Owner = this;
			f.Closed+=new EventHandler(editDialog_Closed);
			editDialogs.Add(f);
			f.Show();
		}

		/// <summary>
		/// Removes a closed dialog from editDialogs. It skips this while mClosing is set, so
		/// bulk-close loops that index the list are not disturbed.
		/// </summary>
		private void editDialog_Closed(object sender, EventArgs e)
		{
			if(this.InvokeRequired)
				this.Invoke(new EventHandler(editDialog_Closed), new object[]{sender,e});
			else
				if(!mClosing)
					editDialogs.Remove(sender);	
		}

		/// <summary>
		/// Deletes the selected contact, or a single number, after confirmation. Any edit dialog
		/// open for that contact is closed, and the delete request is sent to the server.
		/// </summary>
		private void butRemoveContact_Click(object sender, System.EventArgs e)
		{
			//was something selected?
			if(treeView1.SelectedNode!=null)
			{
				//get the selected node
				if(treeView1.SelectedNode.Tag.GetType()==typeof(DataRowView))
				{
					//we are deleting a whole contact
					DataRowView d = (DataRowView)treeView1.SelectedNode.Tag;
					CellData.ContactsRow c = (CellData.ContactsRow)d.Row;
					CellData.NumbersRow[] n = c.GetNumbersRows();

					//ask first
					DialogResult r = MessageBox.Show(this,"Are you sure you wish to delete '"+c.Name+" and all his/her numbers from your contact list?",this.ProductName,MessageBoxButtons.OKCancel,MessageBoxIcon.Question);
					if(r==DialogResult.OK)
					{
						//close all edit dialog boxes
						for(int i=0;i<editDialogs.Count;i++)
						{
							if(editDialogs[i] is ContactDetails && c==((ContactDetails)editDialogs[i]).theContact)
								((Form)editDialogs[i]).Close();
						}

						//delete the whole contact - send message
						ZPhone.Message m = thePhone.DeleteContact(c.Name);
						// Delete only marks the row as deleted. Messages maps the request to the
						// row so DeleteResponseReceived can commit or undo the change when the
						// reply arrives.
						c.Delete();
						Messages.Add(m,c);
						m.ResponseReceived+=new ZPhone.Message.ResponseReceivedHandler(DeleteResponseReceived);
						thePhone.Send(m);
					}
				}
				else
					if(treeView1.SelectedNode.Tag.GetType()==typeof(CellData.NumbersRow))
				{
					//we are deleting a single number
					CellData.NumbersRow n = (CellData.NumbersRow)treeView1.SelectedNode.Tag;
					CellData.ContactsRow c = n.ContactsRow;

					//ask first
					DialogResult r = MessageBox.Show(this,"Are you sure you wish to delete '"+c.Name+"_"+n.Description+"' from your contact list?",this.ProductName,MessageBoxButtons.OKCancel,MessageBoxIcon.Question);
					if(r==DialogResult.OK)
					{
						//was this the last number for this contact
						if(c.GetNumbersRows().Length==1)
						{
							//close all edit dialog boxes
							for(int i=0;i<editDialogs.Count;i++)
							{
								if(editDialogs[i] is ContactDetails && c==((ContactDetails)editDialogs[i]).theContact)
									((Form)editDialogs[i]).Close();
							}

							//delete the whole contact - send message
							ZPhone.Message m = thePhone.DeleteContact(c.Name);
							c.Delete();
							Messages.Add(m,c);
							m.ResponseReceived+=new ZPhone.Message.ResponseReceivedHandler(DeleteResponseReceived);
							thePhone.Send(m);
						}
						else
						{
							//delete the number
							ZPhone.Message m = thePhone.DeleteContactNumber(c.Name,n.Description);
							n.Delete();
							Messages.Add(m,n);
							m.ResponseReceived+=new ZPhone.Message.ResponseReceivedHandler(DeleteResponseReceived);
							thePhone.Send(m);
						}
					}
				}
			}
		}

		/// <summary>
		/// Finds the row tied to this request. On success AcceptChanges makes the deletion final.
		/// On failure RejectChanges restores the row and the server's description is shown.
		/// </summary>
		private void DeleteResponseReceived(ZPhone.Message m, bool result, string description, CellData d)
		{
			DataRow r = (DataRow)Messages[m];

			if(result)
				r.AcceptChanges();
			else
			{
				r.RejectChanges();
				this.Message=description;
			}
		}

		/// <summary>
		/// Another user wants to add us. frmReceiveInvite is tracked in editDialogs, so it closes
		/// when the GUI returns to Login.
		/// </summary>
		private void thePhone_OnAddContactRequest(string pcname, string description)
		{
			//was the invocation necessary
			if(this.InvokeRequired)
			{
				this.Invoke(new DoubleStringHandler(thePhone_OnAddContactRequest), new object[]{pcname,description});
				return;
			}

			//someone wants to add us to a contact list
			frmReceiveInvite f = new frmReceiveInvite(pcname,description,cellData1,thePhone);
			f.Closed+=new EventHandler(editDialog_Closed);
			editDialogs.Add(f);
			f.Show();
		}

		private void thePhone_OnContactAuthorized(string pcname)
		{
			//was the invocation necessary
			if(this.InvokeRequired)
			{
				this.Invoke(new SingleStringHandler(thePhone_OnContactAuthorized), new object[]{pcname});
				return;
			}

			//we have been authorized
			MessageBox.Show(this,pcname+" has autherised your request to add to contact list",this.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		/// <summary>
		/// Login failed: clears the logging-in flag and shows the error on the login panel.
		/// </summary>
		private void thePhone_OnInvalidUserPass()
		{
			//was the invocation necessary
			if(this.InvokeRequired)
			{
				this.Invoke(new VoidHandler(thePhone_OnInvalidUserPass));
				return;
			}
			else
			{
				fLogingIn = false;
				LoginMessage="Invalid Username/Password";
			}
		}

		/// <summary>
		/// A rejection while ringing out stops the ring and goes idle. The reason is shown in every
		/// state.
		/// </summary>
		private void thePhone_OnConferenceRemoteuserRejectInvite(string pcname, string reason)
		{
			//was the invocation necessary
			if(this.InvokeRequired)
			{
				this.Invoke(new DoubleStringHandler(thePhone_OnConferenceRemoteuserRejectInvite), new object[]{pcname,reason});
				return;
			}
		
			//if in ring out mode and get reject, stop ringing
			if(this.CurrentPhoneState==PhoneState.PC2PC_Ringout)
			{
				WAVSounds.StopPlay();
				CurrentPhoneState=PhoneState.Idle;
			}

			//inform the user
			Message=reason;			
			MessageBox.Show(this,this.Message,this.ProductName+" - "+ResolvePCName(pcname),MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		/// <summary>
		/// The caller withdrew the invite. A missed call is logged only if we were still being
		/// rung. The state always goes to Idle and the ring timer is stopped.
		/// </summary>
		private void thePhone_OnCancelConferenceCall(string pcname)
		{
			//was the invocation necessary
			if(this.InvokeRequired)
			{
				this.Invoke(new SingleStringHandler(thePhone_OnCancelConferenceCall), new object[]{pcname});
				return;
			}
		
			//they have cancelled the invitation
			if(this.CurrentPhoneState==PhoneState.PC2PC_Incomming)
				AddMissedCall();
			
			CurrentPhoneState=PhoneState.Idle;

			//stop the timer
			timerRinger.Enabled=false;
		}

		/// <summary>
		/// Hidden box checked on every keystroke: when the upper-cased text matches a keyword, its
		/// action runs and the box is cleared.
		/// </summary>
		private void txtSecret_TextChanged(object sender, System.EventArgs e)
		{
			switch(txtSecret.Text.ToUpper())
			{
				case "IDKFA":
                    // Only one debug window is made at a time. It is created again only if it was
                    // never opened or has been disposed.
                    if (xmlDebug == null || xmlDebug.IsDisposed)
                    {
                        
                        xmlDebug = new frmDebug();
                        xmlDebug.Text = "Processed";

                        //create new delegates
                        debug_sendMsg = new SingleStringHandler(xmlDebug.MSG);
                        debug_receiveMsg = new SingleStringHandler(xmlDebug.MSG);

                        //add into the events
                        thePhone.OnReceiveMSG += debug_sendMsg;
                        thePhone.OnSendMSG += debug_receiveMsg;
                        IPhone.OnReceiveMSG += new SingleStringHandler(xmlDebug.MSG);
                        IPhone.OnSendMSG += new SingleStringHandler(xmlDebug.MSG);

                        //handle closing
                        xmlDebug.Closing += new System.ComponentModel.CancelEventHandler(xmlDebug_Closing);

                        xmlDebug.Show();
                    }

                    txtSecret.Text="";
                    break;

				case "SHOWMETHEPIZZA":
					Entry.OpenUrl("http://www.dominos.com.au/");
					txtSecret.Text="";
					break;
				case "CHAT":
					Chat c = new Chat();
					c.Show();
					txtSecret.Text="";
					break;
				
				case "CODEC":
					frmCodecs f = new frmCodecs(axH323);
					f.Show();
					txtSecret.Text="";
					break;

				case "TEST":
					this.ShowInTaskbar = !this.ShowInTaskbar;
					txtSecret.Text="";
					break;
			}
		}


		/// <summary>
		/// Keeps the top-level tree nodes in the same order as the contacts DataView, so e.NewIndex
		/// and e.OldIndex index both alike. ItemMoved relocates the node, keeps its expanded and
		/// selected state, then falls through to ItemChanged to refresh its text and icon.
		/// </summary>
		private void Contact_View_ListChanged(object sender, ListChangedEventArgs e)
		{
			//was the invocation necessary
			if(this.InvokeRequired)
			{
				this.Invoke(new ListChangedEventHandler(Contact_View_ListChanged), new object[]{sender,e});
				return;
			}

			//DataRowView's anyone
			Console.WriteLine("ListChanged "+e.ListChangedType);
			DataView v = (DataView)sender;
			switch(e.ListChangedType)
			{
				case ListChangedType.ItemAdded:
					//new item - create a treenode
					CellData.ContactsRow c = (CellData.ContactsRow)v[e.NewIndex].Row;
					TreeNode it = new TreeNode(c.Name);

					it.Tag=v[e.NewIndex];
					treeView1.Nodes.Insert(e.NewIndex,it);
					
					//link to the second view
					DataView vc = v[e.NewIndex].CreateChildView("Contacts_Numbers");
					mContactViews.Add(it,vc);
					vc.ListChanged +=new ListChangedEventHandler(Number_ListChanged);
					vc.Sort="Description ASC";
					// A synthetic Reset fills the new node's number leaves from the child view.
					Number_ListChanged(vc,new ListChangedEventArgs(ListChangedType.Reset,-1));
					break;

				case ListChangedType.ItemDeleted:
					//remove the number view
					((DataView)mContactViews[treeView1.Nodes[e.NewIndex]]).Dispose();
					mContactViews.Remove(treeView1.Nodes[e.NewIndex]);

					//delete item - select treenode
					treeView1.Nodes.RemoveAt(e.NewIndex);
					break;

				case ListChangedType.ItemMoved:
					//were we expanded
					bool wasExpanded = treeView1.Nodes[e.OldIndex].IsExpanded;
					bool wasSelected = treeView1.Nodes[e.OldIndex].IsSelected;
					
					//preserve node
					TreeNode moved = treeView1.Nodes[e.OldIndex];

					//move the item
					treeView1.Nodes.RemoveAt(e.OldIndex);
					treeView1.Nodes.Insert(e.NewIndex,moved);

					//expand if necessary
					if(wasExpanded)
						treeView1.Nodes[e.NewIndex].Expand();
					if(wasSelected)
						treeView1.SelectedNode=moved;

					goto case ListChangedType.ItemChanged;

				case ListChangedType.ItemChanged:
					//modified contents
					CellData.ContactsRow modified = (CellData.ContactsRow)v[e.NewIndex].Row;
					treeView1.Nodes[e.NewIndex].Text=modified.Name;
					if(modified.PCName=="")
					{
						// Icon 1 means no PCName. Otherwise icon 2 is offline, 3 online and 4
						// busy. Any other state leaves the node's icon as it was.
						treeView1.Nodes[e.NewIndex].ImageIndex=1;
						treeView1.Nodes[e.NewIndex].SelectedImageIndex=1;
					}
					else
					{
						switch((Status)modified.State)
						{
							case Status.Online:
								treeView1.Nodes[e.NewIndex].ImageIndex=3;
								break;
							case Status.Offline:
								treeView1.Nodes[e.NewIndex].ImageIndex=2;
								break;
							case Status.Busy:
								treeView1.Nodes[e.NewIndex].ImageIndex=4;
								break;
						}
						treeView1.Nodes[e.NewIndex].SelectedImageIndex=treeView1.Nodes[e.NewIndex].ImageIndex;
					}
					
					//redisplay
					break;

				case ListChangedType.Reset:
					//completely changed
					Reset();
					break;
			}
		}

		/// <summary>
		/// Mirrors one contact's numbers view into that contact's leaf nodes. The owning node is
		/// found by a linear search of mContactViews for the sending view.
		/// </summary>
		private void Number_ListChanged(object sender, ListChangedEventArgs e)
		{
			//was the invocation necessary
			if(this.InvokeRequired)
			{
				this.Invoke(new ListChangedEventHandler(Number_ListChanged), new object[]{sender,e});
				return;
			}
			
			//DataRowView's anyone
			Console.WriteLine("Number_ListChanged "+e.ListChangedType);
			DataView v = (DataView)sender;
			IDictionaryEnumerator i = mContactViews.GetEnumerator();
			while(i.MoveNext() && i.Value!=v);
			TreeNode node = (TreeNode)i.Key;
			DataRowView child = (DataRowView)node.Tag;
			CellData.ContactsRow c = (CellData.ContactsRow)child.Row;
			switch(e.ListChangedType)
			{
				case ListChangedType.ItemAdded:
					//new item - create a treenode
					CellData.NumbersRow n = (CellData.NumbersRow)v[e.NewIndex].Row;
					// A leaf shows its Description, or its Number when the description is empty.
					// The default number gets its own font.
					TreeNode it = new TreeNode(n.Description==""?n.Number:n.Description);
					it.Tag=n;
					if(n.DefaultNumber)
						it.NodeFont=FONT_LEAF_DEFAULTNUMBER;
					else
						it.NodeFont=FONT_LEAF_NORMAL;
					node.Nodes.Insert(e.NewIndex,it);

					break;

				case ListChangedType.ItemDeleted:
					//delete item - select treenode
					node.Nodes.RemoveAt(e.NewIndex);
					break;

				case ListChangedType.ItemMoved:
					//move the item
					TreeNode moved = node.Nodes[e.OldIndex];
					node.Nodes.RemoveAt(e.OldIndex);
					node.Nodes.Insert(e.NewIndex,moved);

					goto case ListChangedType.ItemChanged;

				case ListChangedType.ItemChanged:
					//modified contents
					CellData.NumbersRow modified = (CellData.NumbersRow)node.Nodes[e.NewIndex].Tag;
					node.Nodes[e.NewIndex].Text=modified.Description==""?modified.Number:modified.Description;
					if(modified.DefaultNumber)
						node.Nodes[e.NewIndex].NodeFont=FONT_LEAF_DEFAULTNUMBER;
					else
						node.Nodes[e.NewIndex].NodeFont=FONT_LEAF_NORMAL;

					//redisplay
					break;

				// Rebuilds all leaves in the current view order, which is the order later
				// index-based events rely on.
				case ListChangedType.Reset:
					//clear the tree node
					node.Nodes.Clear();
					for(int index=0;index<v.Count;index++)
					{
						CellData.NumbersRow modified2 = (CellData.NumbersRow)v[index].Row;
						TreeNode itNode = new TreeNode(modified2.Description==""?modified2.Number:modified2.Description);
						itNode.Tag=modified2;
						if(modified2.DefaultNumber)
							itNode.NodeFont=FONT_LEAF_DEFAULTNUMBER;
						else
							itNode.NodeFont=FONT_LEAF_NORMAL;
						node.Nodes.Add(itNode);
					}
					break;
			}
		}

		/// <summary>
		/// Rebuilds the whole tree from Contacts.DefaultView. Old child views are disposed and
		/// unmapped, then a node and a child view are created for each contact. Leaves are not
		/// filled here; each child view only fills its node when it raises its own events.
		/// </summary>
		private void Reset()
		{
			//first reset the data views
			treeView1.SelectedNode=null;
			treeView1.Nodes.Clear();
			IDictionaryEnumerator i = mContactViews.GetEnumerator();
			while(i.MoveNext())
				((DataView)i.Value).Dispose();
			mContactViews.Clear();

			//now add the new items
			IEnumerator e = cellData1.Contacts.DefaultView.GetEnumerator();
			while(e.MoveNext())
			{
				//DataRowView's anyone
				DataRowView child = (DataRowView)e.Current;
				CellData.ContactsRow modified = (CellData.ContactsRow)child.Row;
				TreeNode node = new TreeNode(modified.Name);

				node.Tag=child;
				if(modified.PCName=="")
				{
					node.ImageIndex=1;
					node.SelectedImageIndex=1;
				}
				else
				{
					switch((Status)modified.State)
					{
						case Status.Online:
							node.ImageIndex=3;
							break;
						case Status.Offline:
							node.ImageIndex=2;
							break;
						case Status.Busy:
							node.ImageIndex=4;
							break;
					}
					node.SelectedImageIndex=node.ImageIndex;
				}
				treeView1.Nodes.Add(node);
					
				//link to the second view
				DataView vc = child.CreateChildView("Contacts_Numbers");
				vc.ListChanged +=new ListChangedEventHandler(Number_ListChanged);
				mContactViews.Add(node,vc);
				Console.WriteLine("Added");
			}

			//now select stuff
			if(treeView1.Nodes.Count>0)
				treeView1.SelectedNode=treeView1.Nodes[0];
		}

        /// <summary>
        /// Removes the debug delegates from the phone message events when the debug window closes.
        /// </summary>
        private void xmlDebug_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            thePhone.OnReceiveMSG -= debug_sendMsg;
            thePhone.OnSendMSG -= debug_receiveMsg;
            IPhone.OnReceiveMSG -= debug_sendMsg;
            IPhone.OnSendMSG -= debug_receiveMsg;
        }

		/// <summary>
		/// Backspace, character code 8, clears the whole box instead of deleting one character.
		/// </summary>
		private void txtSecret_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			//empty it if the user presses backspace
			if((int)e.KeyChar==8)
				txtSecret.Text="";
		}

		/// <summary>
		/// Auto-logon needs a saved password, so it turns that option on. The paired handler below
		/// clears auto-logon when saving is turned off.
		/// </summary>
		private void chkAutoLogon_OnCheckChanged(object sender, EventArgs e)
		{
			if(chkAutoLogon.Checked)
				chkSavePassword.Checked=true;
		}

		/// <summary>
		/// Enter starts a logon, but only once mInitialized is set.
		/// </summary>
		private void txtUsername_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			//if enter pressed then logon
			if(mInitialized)
				if(e.KeyChar=='\r')
					butLogon_Click(null,null);
		}

		private void chkSavePassword_OnCheckChanged(object sender, EventArgs e)
		{
			if(!chkSavePassword.Checked)
				chkAutoLogon.Checked=false;
		}

		/// <summary>
		/// Opens the web portal on a new thread, so the click handler returns at once.
		/// </summary>
		private void pnlLogo_Click(object sender, System.EventArgs e)
		{
			Thread t = new Thread(new ThreadStart(LoadBackEnd));
			t.Start();
		}

		/// <summary>
		/// When connected, opens the portal's login page with the entered username and password
		/// added as escaped query values. Entry.alphamode chooses the host. When not connected, it
		/// opens the portal home page.
		/// </summary>
		private void LoadBackEnd()
		{
			//original hyper link
			if(thePhone.IsConnected)
			{
				// Runs on a worker thread, so the boxes are read on the UI thread.
				string username = null, password = null;
				// The text boxes belong to the UI thread, so they are read through a blocking
				// Invoke.
				Invoke(new MethodInvoker(delegate { username = txtUsername.Text; password = txtPassword.Text; }));
				if(Entry.alphamode)
					Entry.OpenUrl(string.Format("https://omega.portal.example/login_admin.php?login=1&username={0}&password={1}",Uri.EscapeDataString(username),Uri.EscapeDataString(password))); 
				else
					Entry.OpenUrl(string.Format("https://www.portal.example/login_admin.php?login=1&username={0}&password={1}",Uri.EscapeDataString(username),Uri.EscapeDataString(password))); 
			}
			else
				Entry.OpenUrl("http://www.portal.example/"); 
		}
	}
}
