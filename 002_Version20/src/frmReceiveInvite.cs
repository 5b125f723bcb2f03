/*
 * Answers another user's contact request. Accept, Decline and Block each call Answer with a
 * reply/block pair: true/false, false/false or false/true. Answer gets the message from ZPhone and
 * sends it. Accept and Decline close the form at once. For Block, the form disables its buttons
 * and waits for the message's ResponseReceived. On success, block_ResponseReceived adds the
 * requester's name to cellData.BlockedUsers; on failure, it shows the server's description. It
 * closes the form in both cases.
 */
namespace Version2_0
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Data;
	using System.Windows.Forms;

	/// <summary>
	/// Shows another user's request to add this user to their contact list, and answers it:
	/// accept, decline, or decline and block.
	/// </summary>
	public class frmReceiveInvite : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblWho;
		private System.Windows.Forms.TextBox txtDescription;
		private Version2_0.Components.ZButton butAccept;
		private Version2_0.Components.ZButton butDecline;
		private Version2_0.Components.ZButton butBlock;
		/// <summary>
		/// The requester's name, used both in the reply message and as the PCName of the
		/// blocked-user row.
		/// </summary>
		private string mPCName;
		private CellData cellData;
		private ZPhone thePhone;

		public frmReceiveInvite(string pcname, string description, CellData cellData, ZPhone phone)
		{
			InitializeComponent();

			mPCName = pcname;
			this.cellData = cellData;
			thePhone = phone;
			lblWho.Text = string.Format("'{0}' asks to add you to their contact list:", pcname);
			txtDescription.Text = description;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void butAccept_Click(object sender, System.EventArgs e)
		{
			Answer(true, false);
		}

		private void butDecline_Click(object sender, System.EventArgs e)
		{
			Answer(false, false);
		}

		private void butBlock_Click(object sender, System.EventArgs e)
		{
			Answer(false, true);
		}

		private void Answer(bool reply, bool block)
		{
			// Argument order is reply, name, block, so Block sends reply false with block true.
			ZPhone.Message m = thePhone.AddContactRequestResponse(reply, mPCName, block);
			if(block)
			{
				// A block stays open until the server answers, so the block list is updated here.
				butAccept.Enabled = butDecline.Enabled = butBlock.Enabled = false;
				// Subscribed before Send, so a response that arrives quickly is not missed.
				m.ResponseReceived += new ZPhone.Message.ResponseReceivedHandler(block_ResponseReceived);
			}
			thePhone.Send(m);
			if(!block)
				this.Close();
		}

		private void block_ResponseReceived(ZPhone.Message m, bool result, string description, CellData d)
		{
			// The form may have been closed while waiting. In that case the response is ignored
			// and no row is added.
			if(IsDisposed)
				return;
			if(InvokeRequired)
			{
				// Arrives on the socket thread.
				try { BeginInvoke(new ZPhone.Message.ResponseReceivedHandler(block_ResponseReceived), new object[]{m, result, description, d}); }
				catch(InvalidOperationException) {}
				return;
			}
			if(result)
			{
				DataRow r = cellData.BlockedUsers.NewRow();
				r["PCName"] = mPCName;
				cellData.BlockedUsers.Rows.Add(r);
				// Marks the new row as unchanged, so it does not count as a pending addition in
				// the table.
				cellData.BlockedUsers.AcceptChanges();
			}
			else
				MessageBox.Show(this, description, this.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			this.Close();
		}

		#region Designer Generated Code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblWho = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.butAccept = new Version2_0.Components.ZButton(this.components);
			this.butDecline = new Version2_0.Components.ZButton(this.components);
			this.butBlock = new Version2_0.Components.ZButton(this.components);
			this.SuspendLayout();
			// 
			// lblWho
			// 
			this.lblWho.Location = new System.Drawing.Point(8, 8);
			this.lblWho.Name = "lblWho";
			this.lblWho.Size = new System.Drawing.Size(280, 30);
			this.lblWho.TabIndex = 0;
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(8, 40);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.ReadOnly = true;
			this.txtDescription.Size = new System.Drawing.Size(280, 64);
			this.txtDescription.TabIndex = 1;
			this.txtDescription.TabStop = false;
			// 
			// butAccept
			// 
			this.butAccept.Location = new System.Drawing.Point(8, 114);
			this.butAccept.Name = "butAccept";
			this.butAccept.Size = new System.Drawing.Size(88, 22);
			this.butAccept.TabIndex = 2;
			this.butAccept.Text = "Accept";
			this.butAccept.Click += new System.EventHandler(this.butAccept_Click);
			// 
			// butDecline
			// 
			this.butDecline.Location = new System.Drawing.Point(104, 114);
			this.butDecline.Name = "butDecline";
			this.butDecline.Size = new System.Drawing.Size(88, 22);
			this.butDecline.TabIndex = 3;
			this.butDecline.Text = "Decline";
			this.butDecline.Click += new System.EventHandler(this.butDecline_Click);
			// 
			// butBlock
			// 
			this.butBlock.Location = new System.Drawing.Point(200, 114);
			this.butBlock.Name = "butBlock";
			this.butBlock.Size = new System.Drawing.Size(88, 22);
			this.butBlock.TabIndex = 4;
			this.butBlock.Text = "Block";
			this.butBlock.Click += new System.EventHandler(this.butBlock_Click);
			// 
			// frmReceiveInvite
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(296, 144);
			this.Controls.Add(this.lblWho);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.butAccept);
			this.Controls.Add(this.butDecline);
			this.Controls.Add(this.butBlock);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmReceiveInvite";
			this.Text = "Contact Request";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
