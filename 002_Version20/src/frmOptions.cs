/*
 * A settings dialog in three groups: sounds, window behaviour and network. Its check boxes and
 * four sound path boxes are public fields that the caller sets and reads directly. The NAT address
 * box is private and is reached only through the NAT property. The constructor locks the NAT
 * controls unless idle is true. OK and Cancel close a modal dialog through their DialogResult
 * values, which are also bound to Enter and Esc.
 */
namespace Version2_0
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// General options. frmMain fills the controls, shows the dialog and reads them back on OK.
	/// </summary>
	public class frmOptions : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox grpSounds;
		private System.Windows.Forms.GroupBox grpWindow;
		private System.Windows.Forms.GroupBox grpNetwork;
		public System.Windows.Forms.CheckBox chkRingin;
		public System.Windows.Forms.CheckBox chkRingout;
		public System.Windows.Forms.CheckBox chkOnline;
		public System.Windows.Forms.CheckBox chkOffline;
		public System.Windows.Forms.TextBox txtRingin;
		public System.Windows.Forms.TextBox txtRingout;
		public System.Windows.Forms.TextBox txtOnline;
		public System.Windows.Forms.TextBox txtOffline;
		private Version2_0.Components.ZButton butRingin;
		private Version2_0.Components.ZButton butRingout;
		private Version2_0.Components.ZButton butOnline;
		private Version2_0.Components.ZButton butOffline;
		public System.Windows.Forms.CheckBox chkShowInTaskbar;
		public System.Windows.Forms.CheckBox chkAlwaysOnTop;
		public System.Windows.Forms.CheckBox chkSplash;
		public System.Windows.Forms.CheckBox chkAutoRun;
		public System.Windows.Forms.CheckBox chkNAT;
		/// <summary>
		/// Kept private, unlike the sound text boxes, so callers go through the NAT property.
		/// </summary>
		private System.Windows.Forms.TextBox txtNAT;
		private Version2_0.Components.ZButton butOK;
		private Version2_0.Components.ZButton butCancel;
		/// <summary>
		/// A single file dialog serves all four "..." buttons, and its filter lists .wav first.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog openFileDialog1;

		/// <summary>
		/// The NAT settings can be changed only when idle (no call active). axH323 and owner are
		/// not needed: frmMain moves the values in and out itself.
		/// </summary>
		public frmOptions(AxVOIPLib.AxH323 axH323, bool idle, frmMain owner)
		{
			// Must run before the next line, because chkNAT and txtNAT are null until
			// InitializeComponent creates them.
			InitializeComponent();

			// Only editing is blocked when idle is false: both controls stay visible, and the NAT
			// property still gets and sets the text.
			chkNAT.Enabled = txtNAT.Enabled = idle;
		}

		/// <summary>
		/// The public address used for NAT.
		/// </summary>
		public string NAT
		{
			get { return txtNAT.Text; }
			set { txtNAT.Text = value; }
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
		/// Each "..." button carries its sound's text box in Tag.
		/// </summary>
		private void butBrowse_Click(object sender, System.EventArgs e)
		{
			// The cast holds for the four browse buttons, whose Tag is set in InitializeComponent.
			// Any other sender wired here would throw.
			TextBox t = (TextBox)((Control)sender).Tag;
			// The dialog opens on the current path, and the text is left unchanged when the user
			// cancels.
			openFileDialog1.FileName = t.Text;
			if(openFileDialog1.ShowDialog(this) == DialogResult.OK)
				t.Text = openFileDialog1.FileName;
		}

		#region Designer Generated Code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.grpSounds = new System.Windows.Forms.GroupBox();
			this.grpWindow = new System.Windows.Forms.GroupBox();
			this.grpNetwork = new System.Windows.Forms.GroupBox();
			this.chkRingin = new System.Windows.Forms.CheckBox();
			this.chkRingout = new System.Windows.Forms.CheckBox();
			this.chkOnline = new System.Windows.Forms.CheckBox();
			this.chkOffline = new System.Windows.Forms.CheckBox();
			this.txtRingin = new System.Windows.Forms.TextBox();
			this.txtRingout = new System.Windows.Forms.TextBox();
			this.txtOnline = new System.Windows.Forms.TextBox();
			this.txtOffline = new System.Windows.Forms.TextBox();
			this.butRingin = new Version2_0.Components.ZButton(this.components);
			this.butRingout = new Version2_0.Components.ZButton(this.components);
			this.butOnline = new Version2_0.Components.ZButton(this.components);
			this.butOffline = new Version2_0.Components.ZButton(this.components);
			this.chkShowInTaskbar = new System.Windows.Forms.CheckBox();
			this.chkAlwaysOnTop = new System.Windows.Forms.CheckBox();
			this.chkSplash = new System.Windows.Forms.CheckBox();
			this.chkAutoRun = new System.Windows.Forms.CheckBox();
			this.chkNAT = new System.Windows.Forms.CheckBox();
			this.txtNAT = new System.Windows.Forms.TextBox();
			this.butOK = new Version2_0.Components.ZButton(this.components);
			this.butCancel = new Version2_0.Components.ZButton(this.components);
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.grpSounds.SuspendLayout();
			this.grpWindow.SuspendLayout();
			this.grpNetwork.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpSounds
			// 
			this.grpSounds.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.chkRingin, this.txtRingin, this.butRingin,
				this.chkRingout, this.txtRingout, this.butRingout,
				this.chkOnline, this.txtOnline, this.butOnline,
				this.chkOffline, this.txtOffline, this.butOffline});
			this.grpSounds.Location = new System.Drawing.Point(8, 8);
			this.grpSounds.Name = "grpSounds";
			this.grpSounds.Size = new System.Drawing.Size(376, 126);
			this.grpSounds.TabIndex = 0;
			this.grpSounds.TabStop = false;
			this.grpSounds.Text = "Sounds";
			// 
			// chkRingin
			// 
			this.chkRingin.Location = new System.Drawing.Point(8, 20);
			this.chkRingin.Name = "chkRingin";
			this.chkRingin.Size = new System.Drawing.Size(80, 20);
			this.chkRingin.TabIndex = 0;
			this.chkRingin.Text = "Ring in";
			// 
			// txtRingin
			// 
			this.txtRingin.Location = new System.Drawing.Point(88, 20);
			this.txtRingin.Name = "txtRingin";
			this.txtRingin.Size = new System.Drawing.Size(240, 20);
			this.txtRingin.TabIndex = 1;
			// 
			// butRingin
			// 
			this.butRingin.Location = new System.Drawing.Point(334, 20);
			this.butRingin.Name = "butRingin";
			this.butRingin.Size = new System.Drawing.Size(34, 20);
			this.butRingin.TabIndex = 2;
			this.butRingin.Tag = this.txtRingin;
			this.butRingin.Text = "...";
			this.butRingin.Click += new System.EventHandler(this.butBrowse_Click);
			// 
			// chkRingout
			// 
			this.chkRingout.Location = new System.Drawing.Point(8, 46);
			this.chkRingout.Name = "chkRingout";
			this.chkRingout.Size = new System.Drawing.Size(80, 20);
			this.chkRingout.TabIndex = 3;
			this.chkRingout.Text = "Ring out";
			// 
			// txtRingout
			// 
			this.txtRingout.Location = new System.Drawing.Point(88, 46);
			this.txtRingout.Name = "txtRingout";
			this.txtRingout.Size = new System.Drawing.Size(240, 20);
			this.txtRingout.TabIndex = 4;
			// 
			// butRingout
			// 
			this.butRingout.Location = new System.Drawing.Point(334, 46);
			this.butRingout.Name = "butRingout";
			this.butRingout.Size = new System.Drawing.Size(34, 20);
			this.butRingout.TabIndex = 5;
			this.butRingout.Tag = this.txtRingout;
			this.butRingout.Text = "...";
			this.butRingout.Click += new System.EventHandler(this.butBrowse_Click);
			// 
			// chkOnline
			// 
			this.chkOnline.Location = new System.Drawing.Point(8, 72);
			this.chkOnline.Name = "chkOnline";
			this.chkOnline.Size = new System.Drawing.Size(80, 20);
			this.chkOnline.TabIndex = 6;
			this.chkOnline.Text = "Online";
			// 
			// txtOnline
			// 
			this.txtOnline.Location = new System.Drawing.Point(88, 72);
			this.txtOnline.Name = "txtOnline";
			this.txtOnline.Size = new System.Drawing.Size(240, 20);
			this.txtOnline.TabIndex = 7;
			// 
			// butOnline
			// 
			this.butOnline.Location = new System.Drawing.Point(334, 72);
			this.butOnline.Name = "butOnline";
			this.butOnline.Size = new System.Drawing.Size(34, 20);
			this.butOnline.TabIndex = 8;
			this.butOnline.Tag = this.txtOnline;
			this.butOnline.Text = "...";
			this.butOnline.Click += new System.EventHandler(this.butBrowse_Click);
			// 
			// chkOffline
			// 
			this.chkOffline.Location = new System.Drawing.Point(8, 98);
			this.chkOffline.Name = "chkOffline";
			this.chkOffline.Size = new System.Drawing.Size(80, 20);
			this.chkOffline.TabIndex = 9;
			this.chkOffline.Text = "Offline";
			// 
			// txtOffline
			// 
			this.txtOffline.Location = new System.Drawing.Point(88, 98);
			this.txtOffline.Name = "txtOffline";
			this.txtOffline.Size = new System.Drawing.Size(240, 20);
			this.txtOffline.TabIndex = 10;
			// 
			// butOffline
			// 
			this.butOffline.Location = new System.Drawing.Point(334, 98);
			this.butOffline.Name = "butOffline";
			this.butOffline.Size = new System.Drawing.Size(34, 20);
			this.butOffline.TabIndex = 11;
			this.butOffline.Tag = this.txtOffline;
			this.butOffline.Text = "...";
			this.butOffline.Click += new System.EventHandler(this.butBrowse_Click);

			// 
			// grpWindow
			// 
			this.grpWindow.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.chkShowInTaskbar, this.chkAlwaysOnTop, this.chkSplash, this.chkAutoRun});
			this.grpWindow.Location = new System.Drawing.Point(8, 140);
			this.grpWindow.Name = "grpWindow";
			this.grpWindow.Size = new System.Drawing.Size(376, 70);
			this.grpWindow.TabIndex = 1;
			this.grpWindow.TabStop = false;
			this.grpWindow.Text = "Window";
			// 
			// chkShowInTaskbar
			// 
			this.chkShowInTaskbar.Location = new System.Drawing.Point(8, 18);
			this.chkShowInTaskbar.Name = "chkShowInTaskbar";
			this.chkShowInTaskbar.Size = new System.Drawing.Size(176, 20);
			this.chkShowInTaskbar.TabIndex = 0;
			this.chkShowInTaskbar.Text = "Tray icon, no taskbar button";
			// 
			// chkAlwaysOnTop
			// 
			this.chkAlwaysOnTop.Location = new System.Drawing.Point(192, 18);
			this.chkAlwaysOnTop.Name = "chkAlwaysOnTop";
			this.chkAlwaysOnTop.Size = new System.Drawing.Size(176, 20);
			this.chkAlwaysOnTop.TabIndex = 1;
			this.chkAlwaysOnTop.Text = "Always on top";
			// 
			// chkSplash
			// 
			this.chkSplash.Location = new System.Drawing.Point(8, 42);
			this.chkSplash.Name = "chkSplash";
			this.chkSplash.Size = new System.Drawing.Size(176, 20);
			this.chkSplash.TabIndex = 2;
			this.chkSplash.Text = "Show splash screen";
			// 
			// chkAutoRun
			// 
			this.chkAutoRun.Location = new System.Drawing.Point(192, 42);
			this.chkAutoRun.Name = "chkAutoRun";
			this.chkAutoRun.Size = new System.Drawing.Size(176, 20);
			this.chkAutoRun.TabIndex = 3;
			this.chkAutoRun.Text = "Start with the system";
			// 
			// grpNetwork
			// 
			this.grpNetwork.Controls.Add(this.chkNAT);
			this.grpNetwork.Controls.Add(this.txtNAT);
			this.grpNetwork.Location = new System.Drawing.Point(8, 216);
			this.grpNetwork.Name = "grpNetwork";
			this.grpNetwork.Size = new System.Drawing.Size(376, 48);
			this.grpNetwork.TabIndex = 2;
			this.grpNetwork.TabStop = false;
			this.grpNetwork.Text = "Network";
			// 
			// chkNAT
			// 
			this.chkNAT.Location = new System.Drawing.Point(8, 18);
			this.chkNAT.Name = "chkNAT";
			this.chkNAT.Size = new System.Drawing.Size(152, 20);
			this.chkNAT.TabIndex = 0;
			this.chkNAT.Text = "Use NAT, public address:";
			// 
			// txtNAT
			// 
			this.txtNAT.Location = new System.Drawing.Point(160, 18);
			this.txtNAT.Name = "txtNAT";
			this.txtNAT.Size = new System.Drawing.Size(208, 20);
			this.txtNAT.TabIndex = 1;
			// 
			// butOK
			// 
			this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butOK.Location = new System.Drawing.Point(224, 272);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(75, 22);
			this.butOK.TabIndex = 3;
			this.butOK.Text = "OK";
			// 
			// butCancel
			// 
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(309, 272);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(75, 22);
			this.butCancel.TabIndex = 4;
			this.butCancel.Text = "Cancel";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "Sounds (*.wav)|*.wav|All files (*.*)|*.*";
			// 
			// frmOptions
			// 
			this.AcceptButton = this.butOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(392, 302);
			this.Controls.Add(this.grpSounds);
			this.Controls.Add(this.grpWindow);
			this.Controls.Add(this.grpNetwork);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.butCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOptions";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "General Options";
			this.grpSounds.ResumeLayout(false);
			this.grpWindow.ResumeLayout(false);
			this.grpNetwork.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
