/*
 * A modal text prompt. The constructor sets the caption, prompt and starting text, which replaces
 * the designer's placeholder title. OK and Cancel only set DialogResult, so the caller must check
 * the ShowDialog result before using Message.
 */
namespace Version2_0
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Small modal dialog that asks for the message sent with a request or a refusal.
	/// </summary>
	public class frmRequestInvite : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblPrompt;
		private System.Windows.Forms.TextBox txtMessage;
		private Version2_0.Components.ZButton butOK;
		private Version2_0.Components.ZButton butCancel;

		public frmRequestInvite(string caption, string prompt, string defaultText)
		{
			InitializeComponent();

			this.Text = caption;
			lblPrompt.Text = prompt;
			txtMessage.Text = defaultText;
		}

		/// <summary>
		/// The text as entered, whichever button closed the dialog.
		/// </summary>
		public string Message
		{
			get { return txtMessage.Text; }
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

		#region Designer Generated Code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblPrompt = new System.Windows.Forms.Label();
			this.txtMessage = new System.Windows.Forms.TextBox();
			this.butOK = new Version2_0.Components.ZButton(this.components);
			this.butCancel = new Version2_0.Components.ZButton(this.components);
			this.SuspendLayout();
			// 
			// lblPrompt
			// 
			this.lblPrompt.Location = new System.Drawing.Point(8, 8);
			this.lblPrompt.Name = "lblPrompt";
			this.lblPrompt.Size = new System.Drawing.Size(296, 16);
			this.lblPrompt.TabIndex = 0;
			// 
			// txtMessage
			// 
			this.txtMessage.Location = new System.Drawing.Point(8, 28);
			this.txtMessage.Multiline = true;
			this.txtMessage.Name = "txtMessage";
			this.txtMessage.Size = new System.Drawing.Size(296, 44);
			this.txtMessage.TabIndex = 1;
			// 
			// butOK
			// 
			this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butOK.Location = new System.Drawing.Point(144, 80);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(75, 22);
			this.butOK.TabIndex = 2;
			this.butOK.Text = "OK";
			// 
			// butCancel
			// 
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(229, 80);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(75, 22);
			this.butCancel.TabIndex = 3;
			this.butCancel.Text = "Cancel";
			// 
			// frmRequestInvite
			// 
			this.AcceptButton = this.butOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(312, 110);
			this.Controls.Add(this.lblPrompt);
			this.Controls.Add(this.txtMessage);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.butCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmRequestInvite";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmRequestInvite";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
