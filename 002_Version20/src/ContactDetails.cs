/*
 * A borderless WinForms dialog that edits one contact row and its child number rows in a typed
 * DataSet, then pushes the changes to a phone connection as a chain of request messages. The
 * constructor binds the text boxes, grid and combo to one DataViewManager positioned on the given
 * contact. Apply checks the edits locally, then sends one contact-level message chosen by the row
 * state. When that succeeds, ProcessNumberRows queues one message per added, deleted or edited
 * number and sends them one at a time, accepting each row as its answer arrives. Edge panels
 * forward mouse presses to Windows as non-client hits so the frameless window can be moved and
 * resized.
 */
namespace Version2_0
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Data;
	using System.Windows.Forms;

	public class ContactDetails : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;

		private Version2_0.Components.ZButton butCancel;
		private Version2_0.Components.ZTextBox txtPCName;
		private Version2_0.Components.ZTextBox txtContactName;
		private System.Windows.Forms.ComboBox cboDefaultNumber;
		private System.Windows.Forms.Label label5;
		private Version2_0.Components.ZButton butApply;
		private System.Data.DataViewManager dvm;
		private System.Windows.Forms.Label label1;
		public System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.Panel pnlRight;
		private System.Windows.Forms.Panel pnlLeft;
		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.Panel pnlBottomRight;
		private System.Windows.Forms.Panel pnlBottomLeft;
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.Panel pnlTopRight;
		private System.Windows.Forms.Panel pnlTopLeft;
		public CellData.ContactsRow theContact;
		private ZPhone thePhone;

		private ArrayList dataMessages = new ArrayList();
		/// <summary>
		/// Queue of number messages in send order; AddNumberRow holds the matching row at the same
		/// index, so the two lists must always grow and clear together.
		/// </summary>
		private ArrayList AddNumberMessages = new ArrayList();
		private ArrayList AddNumberRow = new ArrayList();
		/// <summary>
		/// Index of the queued message now awaiting an answer; it moves forward only on a
		/// successful response.
		/// </summary>
		private int AddNumberMessagesPointer = 0;
        
		public ContactDetails(ZPhone p, CellData.ContactsRow c)
		{
			InitializeComponent();

			theContact = c;
			thePhone = p;

			// One manager over the whole DataSet lets "Contacts" and the relation path
			// "Contacts.Contacts_Numbers" share a binding context, so the grid lists only the
			// selected contact's numbers.
			dvm = new DataViewManager(c.Table.DataSet);

			// Moves the shared binding position to c so the bound boxes, grid and combo show this
			// contact. The position counts the view's rows, which leave out deleted ones. If c is
			// not found, the position is left where it was.
			CurrencyManager contacts = (CurrencyManager)this.BindingContext[dvm, "Contacts"];
			for (int i = 0; i < contacts.Count; i++)
				if (c == ((DataRowView)contacts.List[i]).Row)
					contacts.Position = i;

			// Bindings are added after the position is set, so the boxes show this contact rather
			// than the first row.
			txtContactName.DataBindings.Add("Text", dvm, "Contacts.Name");
			txtPCName.DataBindings.Add("Text", dvm, "Contacts.PCName");
			this.dataGrid1.DataSource = dvm;
			this.dataGrid1.DataMember = "Contacts.Contacts_Numbers";

			DataRowView drv = (DataRowView) this.BindingContext[dvm, "Contacts"].Current;
			DataView dv = drv.CreateChildView("Contacts_Numbers");

			// The combo uses its own child view, taken once from the current contact, showing each
			// Description and returning its Number as the value.
			this.cboDefaultNumber.DataSource = dv;
			this.cboDefaultNumber.DisplayMember = "Description";
			this.cboDefaultNumber.ValueMember = "Number";

			// If several rows have DefaultNumber set, the last one in view order ends up selected;
			// if none do, the combo keeps its initial selection.
			for (int i = 0; i < dv.Count; i++)
			{
				CellData.NumbersRow numRow = (CellData.NumbersRow)dv[i].Row;
				if(numRow.DefaultNumber)
				{
					cboDefaultNumber.SelectedValue = (string)numRow.Number;
				}
				
			}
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
		/// <summary>
		/// Releasing capture and then posting WM_NCLBUTTONDOWN with a caption hit makes Windows
		/// treat the press as a title-bar drag; each handler below does the same with an edge or
		/// corner hit code to resize instead.
		/// </summary>
		private void pnlMain_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Win32.ReleaseCapture();
			Win32.SendMessage(Handle, Win32.WM_NCLBUTTONDOWN, Win32.HTCAPTION, System.IntPtr.Zero);
		}

		private void pnlLeft_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Win32.ReleaseCapture();
			Win32.SendMessage(Handle, Win32.WM_NCLBUTTONDOWN, Win32.HTLEFT, System.IntPtr.Zero);
		}

		private void pnlRight_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Win32.ReleaseCapture();
			Win32.SendMessage(Handle, Win32.WM_NCLBUTTONDOWN, Win32.HTRIGHT, System.IntPtr.Zero);
		}

		private void pnlTop_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Win32.ReleaseCapture();
			Win32.SendMessage(Handle, Win32.WM_NCLBUTTONDOWN, Win32.HTTOP, System.IntPtr.Zero);
		}

		private void pnlBottom_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Win32.ReleaseCapture();
			Win32.SendMessage(Handle, Win32.WM_NCLBUTTONDOWN, Win32.HTBOTTOM, System.IntPtr.Zero);
		}

		private void pnlTopLeft_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Win32.ReleaseCapture();
			Win32.SendMessage(Handle, Win32.WM_NCLBUTTONDOWN, Win32.HTTOPLEFT, System.IntPtr.Zero);
		}

		private void pnlTopRight_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Win32.ReleaseCapture();
			Win32.SendMessage(Handle, Win32.WM_NCLBUTTONDOWN, Win32.HTTOPRIGHT, System.IntPtr.Zero);
		}

		private void pnlBottomRight_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Win32.ReleaseCapture();
			Win32.SendMessage(Handle, Win32.WM_NCLBUTTONDOWN, Win32.HTBOTTOMRIGHT, System.IntPtr.Zero);
		}

		private void pnlBottomLeft_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Win32.ReleaseCapture();
			Win32.SendMessage(Handle, Win32.WM_NCLBUTTONDOWN, Win32.HTBOTTOMLEFT, System.IntPtr.Zero);
		}

	
		#region Designer Generated Code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.butCancel = new Version2_0.Components.ZButton(this.components);
			this.txtPCName = new Version2_0.Components.ZTextBox(this.components);
			this.txtContactName = new Version2_0.Components.ZTextBox(this.components);
			this.cboDefaultNumber = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.butApply = new Version2_0.Components.ZButton(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.pnlRight = new System.Windows.Forms.Panel();
			this.pnlLeft = new System.Windows.Forms.Panel();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.pnlBottomRight = new System.Windows.Forms.Panel();
			this.pnlBottomLeft = new System.Windows.Forms.Panel();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.pnlTopRight = new System.Windows.Forms.Panel();
			this.pnlTopLeft = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.pnlMain.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGrid1
			// 
			this.dataGrid1.AlternatingBackColor = System.Drawing.Color.FromArgb(((System.Byte)(232)), ((System.Byte)(234)), ((System.Byte)(221)));
			this.dataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.dataGrid1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(232)), ((System.Byte)(234)), ((System.Byte)(221)));
			this.dataGrid1.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(232)), ((System.Byte)(234)), ((System.Byte)(221)));
			this.dataGrid1.CaptionForeColor = System.Drawing.Color.FromArgb(((System.Byte)(232)), ((System.Byte)(234)), ((System.Byte)(221)));
			this.dataGrid1.CaptionVisible = false;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(16, 104);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.SelectionForeColor = System.Drawing.Color.FromArgb(((System.Byte)(232)), ((System.Byte)(234)), ((System.Byte)(221)));
			this.dataGrid1.Size = new System.Drawing.Size(264, 128);
			this.dataGrid1.TabIndex = 27;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								  this.dataGridTableStyle1});
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.DataGrid = this.dataGrid1;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												  this.dataGridTextBoxColumn1,
																												  this.dataGridTextBoxColumn2});
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle1.MappingName = "Numbers";
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.Format = "";
			this.dataGridTextBoxColumn1.FormatInfo = null;
			this.dataGridTextBoxColumn1.HeaderText = "Description";
			this.dataGridTextBoxColumn1.MappingName = "Description";
			this.dataGridTextBoxColumn1.Width = 75;
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.FormatInfo = null;
			this.dataGridTextBoxColumn2.HeaderText = "Number";
			this.dataGridTextBoxColumn2.MappingName = "Number";
			this.dataGridTextBoxColumn2.Width = 75;
			// 
			// butCancel
			// 
			this.butCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(152, 256);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(110, 22);
			this.butCancel.TabIndex = 29;
			this.butCancel.Text = "Cancel";
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// txtPCName
			// 
			this.txtPCName.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.txtPCName.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(235)), ((System.Byte)(236)), ((System.Byte)(225)));
			this.txtPCName.Font_Label = new System.Drawing.Font("Microsoft Sans Serif", 6.5F);
			this.txtPCName.Label = "vPhone User Name";
			this.txtPCName.LabelColor = System.Drawing.Color.White;
			this.txtPCName.Location = new System.Drawing.Point(16, 48);
			this.txtPCName.Name = "txtPCName";
			this.txtPCName.PasswordChar = '\0';
			this.txtPCName.ReadOnly = false;
			this.txtPCName.Size = new System.Drawing.Size(264, 29);
			this.txtPCName.TabIndex = 32;
			this.txtPCName.TabStop = false;
			this.txtPCName.Text = "zTextBox1";
			// 
			// txtContactName
			// 
			this.txtContactName.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.txtContactName.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(235)), ((System.Byte)(236)), ((System.Byte)(225)));
			this.txtContactName.Font_Label = new System.Drawing.Font("Microsoft Sans Serif", 6.5F);
			this.txtContactName.Label = "Nick Name";
			this.txtContactName.LabelColor = System.Drawing.Color.White;
			this.txtContactName.Location = new System.Drawing.Point(16, 16);
			this.txtContactName.Name = "txtContactName";
			this.txtContactName.PasswordChar = '\0';
			this.txtContactName.ReadOnly = false;
			this.txtContactName.Size = new System.Drawing.Size(264, 29);
			this.txtContactName.TabIndex = 31;
			this.txtContactName.TabStop = false;
			this.txtContactName.Text = "zTextBox1";
			// 
			// cboDefaultNumber
			// 
			this.cboDefaultNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cboDefaultNumber.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(245)), ((System.Byte)(235)));
			this.cboDefaultNumber.DisplayMember = "Contacts_Numbers.Number";
			this.cboDefaultNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDefaultNumber.Location = new System.Drawing.Point(96, 80);
			this.cboDefaultNumber.Name = "cboDefaultNumber";
			this.cboDefaultNumber.Size = new System.Drawing.Size(184, 21);
			this.cboDefaultNumber.TabIndex = 26;
			this.cboDefaultNumber.ValueMember = "Contacts_Numbers.Number";
			this.cboDefaultNumber.SelectionChangeCommitted += new System.EventHandler(this.cboDefaultNumber_SelectionChangeCommitted);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(235)), ((System.Byte)(236)), ((System.Byte)(225)));
			this.label5.Location = new System.Drawing.Point(8, 80);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 20);
			this.label5.TabIndex = 28;
			this.label5.Text = "Default Number:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlMain_MouseDown);
			// 
			// butApply
			// 
			this.butApply.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.butApply.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butApply.Location = new System.Drawing.Point(32, 256);
			this.butApply.Name = "butApply";
			this.butApply.Size = new System.Drawing.Size(110, 22);
			this.butApply.TabIndex = 30;
			this.butApply.Text = "Apply";
			this.butApply.Click += new System.EventHandler(this.butApply_Click);
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(235)), ((System.Byte)(236)), ((System.Byte)(225)));
			this.label1.Location = new System.Drawing.Point(8, 240);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(280, 16);
			this.label1.TabIndex = 33;
			this.label1.Text = "*All numbers entered must include country code";
			this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlMain_MouseDown);
			// 
			// pnlMain
			// 
			this.pnlMain.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(235)), ((System.Byte)(236)), ((System.Byte)(225)));
			this.pnlMain.Controls.Add(this.dataGrid1);
			this.pnlMain.Controls.Add(this.butCancel);
			this.pnlMain.Controls.Add(this.txtPCName);
			this.pnlMain.Controls.Add(this.txtContactName);
			this.pnlMain.Controls.Add(this.cboDefaultNumber);
			this.pnlMain.Controls.Add(this.label5);
			this.pnlMain.Controls.Add(this.butApply);
			this.pnlMain.Controls.Add(this.label1);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(0, 0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(296, 296);
			this.pnlMain.TabIndex = 38;
			this.pnlMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlMain_MouseDown);
			// 
			// pnlRight
			// 
			this.pnlRight.Cursor = System.Windows.Forms.Cursors.SizeWE;
			this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlRight.Location = new System.Drawing.Point(288, 8);
			this.pnlRight.Name = "pnlRight";
			this.pnlRight.Size = new System.Drawing.Size(8, 280);
			this.pnlRight.TabIndex = 37;
			this.pnlRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlRight_MouseDown);
			// 
			// pnlLeft
			// 
			this.pnlLeft.Cursor = System.Windows.Forms.Cursors.SizeWE;
			this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLeft.Location = new System.Drawing.Point(0, 8);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Size = new System.Drawing.Size(8, 280);
			this.pnlLeft.TabIndex = 36;
			this.pnlLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlLeft_MouseDown);
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.pnlBottomRight);
			this.pnlBottom.Controls.Add(this.pnlBottomLeft);
			this.pnlBottom.Cursor = System.Windows.Forms.Cursors.SizeNS;
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 288);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(296, 8);
			this.pnlBottom.TabIndex = 35;
			this.pnlBottom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlBottom_MouseDown);
			// 
			// pnlBottomRight
			// 
			this.pnlBottomRight.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
			this.pnlBottomRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlBottomRight.Location = new System.Drawing.Point(288, 0);
			this.pnlBottomRight.Name = "pnlBottomRight";
			this.pnlBottomRight.Size = new System.Drawing.Size(8, 8);
			this.pnlBottomRight.TabIndex = 1;
			this.pnlBottomRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlBottomRight_MouseDown);
			// 
			// pnlBottomLeft
			// 
			this.pnlBottomLeft.Cursor = System.Windows.Forms.Cursors.SizeNESW;
			this.pnlBottomLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlBottomLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlBottomLeft.Name = "pnlBottomLeft";
			this.pnlBottomLeft.Size = new System.Drawing.Size(8, 8);
			this.pnlBottomLeft.TabIndex = 0;
			this.pnlBottomLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlBottomLeft_MouseDown);
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.pnlTopRight);
			this.pnlTop.Controls.Add(this.pnlTopLeft);
			this.pnlTop.Cursor = System.Windows.Forms.Cursors.SizeNS;
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(296, 8);
			this.pnlTop.TabIndex = 34;
			this.pnlTop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTop_MouseDown);
			// 
			// pnlTopRight
			// 
			this.pnlTopRight.Cursor = System.Windows.Forms.Cursors.SizeNESW;
			this.pnlTopRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlTopRight.Location = new System.Drawing.Point(288, 0);
			this.pnlTopRight.Name = "pnlTopRight";
			this.pnlTopRight.Size = new System.Drawing.Size(8, 8);
			this.pnlTopRight.TabIndex = 1;
			this.pnlTopRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTopRight_MouseDown);
			// 
			// pnlTopLeft
			// 
			this.pnlTopLeft.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
			this.pnlTopLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlTopLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlTopLeft.Name = "pnlTopLeft";
			this.pnlTopLeft.Size = new System.Drawing.Size(8, 8);
			this.pnlTopLeft.TabIndex = 0;
			this.pnlTopLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTopLeft_MouseDown);
			// 
			// ContactDetails
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(79)), ((System.Byte)(80)), ((System.Byte)(76)));
			this.ClientSize = new System.Drawing.Size(296, 296);
			this.Controls.Add(this.pnlRight);
			this.Controls.Add(this.pnlLeft);
			this.Controls.Add(this.pnlBottom);
			this.Controls.Add(this.pnlTop);
			this.Controls.Add(this.pnlMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "ContactDetails";
			this.Text = "ContactDetails";
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.pnlMain.ResumeLayout(false);
			this.pnlBottom.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void butApply_Click(object sender, System.EventArgs e)
		{
			// Ends the pending row edit so the checks below see the typed values in the Current
			// version.
			theContact.EndEdit();

			if(theContact.Name == null || theContact.Name == "") 
			{
				MessageBox.Show(this,
					"Field 'Nick Name' can not be empty",
					this.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// validate contacts name and PCName are unique
			DataView dv = new DataView(this.theContact.Table);
			// OriginalRows holds the original values of unchanged, modified and deleted rows but
			// not added ones, so the name is compared with names as they were before this edit.
			dv.RowStateFilter = DataViewRowState.OriginalRows;

			// enforce unique contact names
			dv.RowFilter = string.Format("Name = '{0}'", theContact.Name.Replace("'", "''"));

			// A clash is any second match, or a single match that is another row; e.g. renaming to
			// "Bob" while another row is "Bob" finds that row and stops.
			if ((dv.Count > 1) || (dv.Count == 1 && dv[0].Row != theContact))
			{
				MessageBox.Show(this, 
					string.Format("A Contact by the name of '{0}' already exists.", this.theContact.Name),
					this.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// enforce unique contact PC Names
			if (theContact.PCName != "")
			{
				// An empty PCName skips this check, so any number of contacts may have none.
				dv.RowFilter = string.Format("PCName = '{0}'", theContact.PCName.Replace("'", "''"));
			
				if ((dv.Count > 1) || (dv.Count == 1 && dv[0].Row != theContact))
				{
					MessageBox.Show(this, 
						string.Format("The username '{0}' has already been assiciated with '{1}' and can not be reassigned.",
							theContact.PCName, dv[0]["Name"].ToString()),
						this.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}


			// check that all the changes in all numbers/relationships are valid
			
			DataRowView drv = (DataRowView) this.BindingContext[dvm, "Contacts"].Current;
			// Only added and changed numbers are checked; deleted rows are left out of the view.
			DataView dv2 = drv.CreateChildView("Contacts_Numbers");
			dv2.RowStateFilter = DataViewRowState.ModifiedCurrent | DataViewRowState.Added;

			for (int i = 0; i < dv2.Count; i++)
			{
				if (dv2[i].Row.HasErrors)
				{
					MessageBox.Show(this,
						"You must correct errors present in the Numbers table before continuing.", 
						this.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}

			// check number and description are filled in
			for (int i = 0; i < dv2.Count; i++)
			{
				if (dv2[i].Row["Number"] == null || dv2[i].Row["Number"] == DBNull.Value)
				{
					MessageBox.Show(this,
						"You must enter a valid number in the 'Number' column before continuing.", 
						this.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}
			// A blank description only asks; answering No aborts Apply, and Yes moves on to the
			// next row.
			for (int i = 0; i < dv2.Count; i++)
			{
				if ((dv2[i].Row["Description"] == null) || (dv2[i].Row["Description"].ToString() == ""))
				{
					if (DialogResult.No == MessageBox.Show(this,
						string.Format("It is recommened that a description for '{0}' be entered.\n\n" +
						"Do you wish to continue with a null description?", dv2[i].Row["Number"]),
						this.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
						return;
				}
			}

			// check that at least one phone number exists
			if (theContact.PCName == "")
			{
				drv = (DataRowView) this.BindingContext[dvm, "Contacts"].Current;
				// This view has no state filter, so it counts the contact's current numbers and
				// leaves out deleted ones.
				dv2 = drv.CreateChildView("Contacts_Numbers");
				// prevent an 'unsearchable' contact
				if (dv2.Count == 0)
				{
					MessageBox.Show(this,
						"You must enter a PCName or at least one phone number",
						this.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}

			// we're ready to submit the rows to the phone

			switch (theContact.RowState)
			{
				// A new contact without a PCName goes straight to the number messages; with one,
				// an invite is sent first and its answer continues through
				// editMessage_ResponseReceived.
				case DataRowState.Added:
					// if vPhone user is defined request contact, else add at once
					if (theContact.PCName == "")
						this.ProcessNumberRows();
					else
					{
						frmRequestInvite o = new frmRequestInvite("Add PC Contact",
							"Enter a message to be sent with the authorisation request",

							"Please authorize my request and add me to your Contact List");
						o.ShowDialog(this);
						ZPhone.Message m = thePhone.AddContactRequest(theContact.PCName, o.Message, theContact.Name);
						m.ResponseReceived += new ZPhone.Message.ResponseReceivedHandler(editMessage_ResponseReceived);
						thePhone.Send(m);
					}
					break;

				case DataRowState.Modified:
					// The PCName change takes its own path, and any rename is finished later in
					// renamePCName_ResponseReceived.
					if (theContact["PCName", DataRowVersion.Original].ToString() != theContact.PCName)
					{
						if (theContact.PCName == "")
						{
							// Clearing the PCName is sent under the contact's original name, since
							// the phone knows only that name.
							ZPhone.Message m = thePhone.DeletePCName(theContact["Name", DataRowVersion.Original].ToString());
							m.ResponseReceived += new ZPhone.Message.ResponseReceivedHandler(renamePCName_ResponseReceived);
							thePhone.Send(m);
						}
						else
						{
							frmRequestInvite o = new frmRequestInvite("Add PC Contact",
								"Enter a message to be sent with the authorisation request",
								"Please authorize my request and add me to your Contact List");
							o.ShowDialog(this);
							ZPhone.Message m = thePhone.AddContactRequest(theContact.PCName, o.Message,
								theContact["Name", DataRowVersion.Original].ToString());
							m.ResponseReceived += new ZPhone.Message.ResponseReceivedHandler(renamePCName_ResponseReceived);
							thePhone.Send(m);
						}
					}
					else
					{
						// Only the name or other fields changed: the old and new names are sent
						// with a flag that is true when no PCName is set.
						ZPhone.Message m = thePhone.EditContact(theContact["Name", DataRowVersion.Original].ToString(),
							theContact.Name, theContact.PCName == "");
						m.ResponseReceived += new ZPhone.Message.ResponseReceivedHandler(editMessage_ResponseReceived);
						thePhone.Send(m);
					}
					break;

				// Reached when the contact row itself is unchanged, so only number rows have
				// anything to send.
				default:
					// only number rows changes
					this.ProcessNumberRows();
					break;
			}
		}

		private void butCancel_Click(object sender, System.EventArgs e)
		{
			theContact.EndEdit();

			DataRowView drv = (DataRowView) this.BindingContext[dvm, "Contacts"].Current;
			DataView dv2 = drv.CreateChildView("Contacts_Numbers");
			// Undoes the number-row edits, then the contact row's own unsent edits.
			dv2.RowStateFilter = DataViewRowState.Added | DataViewRowState.ModifiedCurrent | 
				DataViewRowState.Deleted;
			System.Collections.IEnumerator enm = dv2.GetEnumerator();
			while (enm.MoveNext())
			{
				((DataRowView)enm.Current).Row.RejectChanges();
			}
			// Runs after the number rows, so the contact's pending name and PCName edits are
			// undone as well.
			theContact.RejectChanges();
			this.Close();
		}

		/// <summary>
		/// Builds the queue in a fixed order (added, then deleted, then edited numbers) and sends
		/// only the first message; addNumberMessage_ResponseReceived sends the rest one by one.
		/// </summary>
		private void ProcessNumberRows()
		{
			DataRowView drv = (DataRowView) this.BindingContext[dvm, "Contacts"].Current;
			DataView dv = drv.CreateChildView("Contacts_Numbers");

			// A new Apply queues afresh: rows already accepted are not sent again.
			AddNumberMessages.Clear();
			AddNumberRow.Clear();
			AddNumberMessagesPointer = 0;

			dv.RowStateFilter = DataViewRowState.Added;
			for (int i = 0; i < dv.Count; i++)
			{
				CellData.NumbersRow nRow = (CellData.NumbersRow)dv[i].Row;
				ZPhone.Message m = thePhone.AddContactNumber(theContact.Name, nRow.Number, nRow.Description, nRow.ReceiveSms, nRow.DefaultNumber);
				m.ResponseReceived += new ZPhone.Message.ResponseReceivedHandler(addNumberMessage_ResponseReceived);

				// remember for later processing
				AddNumberMessages.Add(m);
				AddNumberRow.Add(nRow);
			}

			dv.RowStateFilter = DataViewRowState.Deleted;
			for (int i = 0; i < dv.Count; i++)
			{
				// A deleted row has no Current version, so its typed properties would throw; only
				// the Original values can be read here.
				CellData.NumbersRow nRow = (CellData.NumbersRow)dv[i].Row;

				// we must reference the original value because we've to pass the primary key
				ZPhone.Message m = thePhone.DeleteContactNumber(
					theContact["Name", DataRowVersion.Original].ToString(),
					nRow["Description", DataRowVersion.Original].ToString());

				m.ResponseReceived += new ZPhone.Message.ResponseReceivedHandler(addNumberMessage_ResponseReceived);

				// remember for later processing
				AddNumberMessages.Add(m);
				AddNumberRow.Add(nRow);
			}

			dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
			for (int i = 0; i < dv.Count; i++)
			{
				CellData.NumbersRow nRow = (CellData.NumbersRow)dv[i].Row;

				Console.WriteLine(
					theContact["Name", DataRowVersion.Original].ToString());
				Console.WriteLine(
					nRow["Description", DataRowVersion.Original].ToString());

				// The original contact name and description find the number on the phone; the new
				// description, number and default flag are the values to apply.
				ZPhone.Message m = thePhone.EditContactNumber(
					theContact["Name", DataRowVersion.Original].ToString(), 
					nRow["Description", DataRowVersion.Original].ToString(),
					nRow.Description,
					nRow.Number,
					nRow.DefaultNumber);

				m.ResponseReceived += new ZPhone.Message.ResponseReceivedHandler(addNumberMessage_ResponseReceived);

				// remember for later processing
				AddNumberMessages.Add(m);
				AddNumberRow.Add(nRow);
			}

			// With nothing queued the form closes at once; otherwise closing waits for the last
			// answer.
			if (AddNumberMessages.Count > 0)
			{
				thePhone.Send((ZPhone.Message) AddNumberMessages[0]);
				return;
			}

			this.Close();
		}

		/// <summary>
		/// On success the contact's changes are accepted before the numbers are sent. On failure
		/// the edits stay pending and the form stays open, so Apply can be pressed again.
		/// </summary>
		private void editMessage_ResponseReceived(ZPhone.Message m, bool result, string description, CellData d)
		{
			// Answers arrive on the phone's receive thread; the form is used on its own.
			if(InvokeRequired)
			{
				Invoke(new ZPhone.Message.ResponseReceivedHandler(editMessage_ResponseReceived), new object[]{m, result, description, d});
				return;
			}
			if(result)
			{
				theContact.AcceptChanges();

				this.ProcessNumberRows();
			}
			else
				MessageBox.Show(this,
					description,
					this.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Relies on only one message being outstanding at a time, since the pointer rather than m
		/// picks the row. Example: two adds and one delete queue [A1, A2, D1]; each success accepts
		/// its row and sends the next, and after D1 the pointer reaches 3, the contact is accepted
		/// and the form closes. On failure the pointer stops, later messages are never sent, and
		/// the next Apply rebuilds the queue from the rows still pending.
		/// </summary>
		private void addNumberMessage_ResponseReceived(ZPhone.Message m, bool result, string description, CellData d)
		{
			// Answers arrive on the phone's receive thread; the form is used on its own.
			if(InvokeRequired)
			{
				Invoke(new ZPhone.Message.ResponseReceivedHandler(addNumberMessage_ResponseReceived), new object[]{m, result, description, d});
				return;
			}
			if(result)
			{
				((DataRow) AddNumberRow[AddNumberMessagesPointer]).AcceptChanges();

				if (++AddNumberMessagesPointer < AddNumberMessages.Count)
				{
					thePhone.Send((ZPhone.Message) AddNumberMessages[AddNumberMessagesPointer]);
					return;
				}

				theContact.AcceptChanges();
				this.Close();
			}
			else
				MessageBox.Show(this,
					description,
					this.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Clears DefaultNumber on every number of the current contact, then sets it on each row
		/// whose Number equals the chosen value, so two rows with the same number would both become
		/// default.
		/// </summary>
		private void cboDefaultNumber_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			// iterate over rows related to current contact
			DataRowView drv = (DataRowView) this.BindingContext[dvm, "Contacts"].Current;
			DataView dv = drv.CreateChildView("Contacts_Numbers");

			for (int i = 0; i < dv.Count; i++)
			{
				CellData.NumbersRow nRow = (CellData.NumbersRow)dv[i].Row;

				if(nRow.DefaultNumber)
				{
					nRow.DefaultNumber = false;
				}

				if(cboDefaultNumber.SelectedValue.ToString().Equals(nRow.Number))
					nRow.DefaultNumber = true;

			}
		}

		/// <summary>
		/// A successful PCName change may leave a rename pending. The name is put back to its
		/// original, the row is accepted to fix the new PCName, and then the new name is set again,
		/// so the row is Modified with the old name as Original. Example: "Ann" renamed to "Anna"
		/// with a new PCName sends EditContact("Ann", "Anna"), whose answer goes to
		/// editMessage_ResponseReceived and then on to the number rows.
		/// </summary>
		private void renamePCName_ResponseReceived(ZPhone.Message m, bool result, string description, CellData d)
		{
			// Answers arrive on the phone's receive thread; the form is used on its own.
			if(InvokeRequired)
			{
				Invoke(new ZPhone.Message.ResponseReceivedHandler(renamePCName_ResponseReceived), new object[]{m, result, description, d});
				return;
			}
			if(result)
			{
				if(theContact.Name != theContact["Name", DataRowVersion.Original].ToString())
				{
					string newName = theContact.Name;
					theContact["Name"] = theContact["Name", DataRowVersion.Original];
					theContact.AcceptChanges();
					theContact.Name = newName;

					ZPhone.Message m2 = thePhone.EditContact(theContact["Name", DataRowVersion.Original].ToString(), theContact.Name, theContact.PCName == "");
					m2.ResponseReceived += new ZPhone.Message.ResponseReceivedHandler(editMessage_ResponseReceived);
					thePhone.Send(m2);
				}

				else
				{
					theContact.AcceptChanges();
					this.ProcessNumberRows();
				}
			}
			else
				MessageBox.Show(this,
					description,
					this.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
	}
}
