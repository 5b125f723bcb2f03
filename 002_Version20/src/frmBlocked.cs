/*
 * Lets the user block a typed PC name or unblock the selected one by sending ZPhone messages, and
 * changes the local BlockedUsers table only after a reply reports success. Each sent message goes
 * into Messages together with what to apply on success. ResponseReceived moves itself onto the UI
 * thread, removes that entry, and then either deletes the stored row or adds a new row before
 * accepting the changes. On failure it shows the server's description in lblMessage instead.
 */
namespace Version2_0
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Data;
	using System.Windows.Forms;

	/// <summary>
	/// Security options: the blocked users, with block and unblock. The block list changes only
	/// when the server says a request succeeded.
	/// </summary>
	public class frmBlocked : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox lstBlocked;
		private System.Windows.Forms.TextBox txtPCName;
		private Version2_0.Components.ZButton butBlock;
		private Version2_0.Components.ZButton butUnblock;
		private System.Windows.Forms.Label lblMessage;
		private CellData cellData;
		private ZPhone thePhone;
		/// <summary>
		/// Sent requests: the PC name to add for a block, the row to delete for an unblock.
		/// </summary>
		private Hashtable Messages = new Hashtable();

		public frmBlocked(CellData cellData, ZPhone phone)
		{
			InitializeComponent();

			this.cellData = cellData;
			thePhone = phone;
			// The list is bound straight to the table, so rows added or deleted in
			// ResponseReceived appear without a manual refresh.
			lstBlocked.DataSource = cellData.BlockedUsers;
			lstBlocked.DisplayMember = "PCName";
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

		private void butBlock_Click(object sender, System.EventArgs e)
		{
			string pcname = txtPCName.Text.Trim();
			// Blank or whitespace-only input sends nothing.
			if(pcname == "")
				return;
			Send(thePhone.BlockUser(pcname), pcname);
		}

		private void butUnblock_Click(object sender, System.EventArgs e)
		{
			DataRowView drv = lstBlocked.SelectedItem as DataRowView;
			if(drv != null)
				Send(thePhone.UnBlockUser(drv["PCName"].ToString()), drv.Row);
		}

		private void Send(ZPhone.Message m, object o)
		{
			// Hashtable.Add throws on a duplicate key, so each message must be a new object. The
			// handler is hooked before Send so an early reply is not missed.
			Messages.Add(m, o);
			m.ResponseReceived += new ZPhone.Message.ResponseReceivedHandler(ResponseReceived);
			lblMessage.Text = "";
			thePhone.Send(m);
		}

		private void ResponseReceived(ZPhone.Message m, bool result, string description, CellData d)
		{
			if(IsDisposed)
				return;
			if(InvokeRequired)
			{
				// Arrives on the socket thread.
				try { BeginInvoke(new ZPhone.Message.ResponseReceivedHandler(ResponseReceived), new object[]{m, result, description, d}); }
				catch(InvalidOperationException) {}
				return;
			}
			object o = Messages[m];
			Messages.Remove(m);
			if(!result)
			{
				lblMessage.Text = description;
				return;
			}
			if(o is DataRow)
			{
				// A row that is no longer in the table is skipped.
				if(((DataRow)o).RowState != DataRowState.Detached)
					((DataRow)o).Delete();
			}
			else
			{
				DataRow r = cellData.BlockedUsers.NewRow();
				r["PCName"] = o;
				cellData.BlockedUsers.Rows.Add(r);
				txtPCName.Text = "";
			}
			// Commits the delete or add, so the table keeps no pending Deleted or Added rows.
			cellData.BlockedUsers.AcceptChanges();
		}

		#region Designer Generated Code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label1 = new System.Windows.Forms.Label();
			this.lstBlocked = new System.Windows.Forms.ListBox();
			this.txtPCName = new System.Windows.Forms.TextBox();
			this.butBlock = new Version2_0.Components.ZButton(this.components);
			this.butUnblock = new Version2_0.Components.ZButton(this.components);
			this.lblMessage = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(248, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Blocked users:";
			// 
			// lstBlocked
			// 
			this.lstBlocked.Location = new System.Drawing.Point(8, 24);
			this.lstBlocked.Name = "lstBlocked";
			this.lstBlocked.Size = new System.Drawing.Size(160, 108);
			this.lstBlocked.TabIndex = 1;
			// 
			// butUnblock
			// 
			this.butUnblock.Location = new System.Drawing.Point(176, 24);
			this.butUnblock.Name = "butUnblock";
			this.butUnblock.Size = new System.Drawing.Size(80, 22);
			this.butUnblock.TabIndex = 2;
			this.butUnblock.Text = "Unblock";
			this.butUnblock.Click += new System.EventHandler(this.butUnblock_Click);
			// 
			// txtPCName
			// 
			this.txtPCName.Location = new System.Drawing.Point(8, 140);
			this.txtPCName.Name = "txtPCName";
			this.txtPCName.Size = new System.Drawing.Size(160, 20);
			this.txtPCName.TabIndex = 3;
			// 
			// butBlock
			// 
			this.butBlock.Location = new System.Drawing.Point(176, 139);
			this.butBlock.Name = "butBlock";
			this.butBlock.Size = new System.Drawing.Size(80, 22);
			this.butBlock.TabIndex = 4;
			this.butBlock.Text = "Block";
			this.butBlock.Click += new System.EventHandler(this.butBlock_Click);
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(8, 168);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(248, 32);
			this.lblMessage.TabIndex = 5;
			// 
			// frmBlocked
			// 
			this.AcceptButton = this.butBlock;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(264, 204);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lstBlocked);
			this.Controls.Add(this.butUnblock);
			this.Controls.Add(this.txtPCName);
			this.Controls.Add(this.butBlock);
			this.Controls.Add(this.lblMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmBlocked";
			this.Text = "Security Options";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
