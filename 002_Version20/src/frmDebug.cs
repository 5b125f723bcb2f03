namespace Version2_0
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Log of the protocol messages sent and received.
	/// </summary>
	public class frmDebug : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox txtLog;

		public frmDebug()
		{
			InitializeComponent();

			// The handle is made here, on the UI thread, so MSG can tell other threads apart
			// before the window is shown.
			CreateHandle();
		}

		/// <summary>
		/// Appends one line. Called from socket and worker threads; calls after the window is gone
		/// are dropped.
		/// </summary>
		public void MSG(string s)
		{
			if(IsDisposed)
				return;
			if(InvokeRequired)
			{
				try { BeginInvoke(new ZPhone.SingleStringHandler(MSG), new object[]{s}); }
				catch(InvalidOperationException) {}
				return;
			}
			txtLog.AppendText(s + "\r\n");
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
			this.txtLog = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtLog
			// 
			this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtLog.Multiline = true;
			this.txtLog.Name = "txtLog";
			this.txtLog.ReadOnly = true;
			this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtLog.TabIndex = 0;
			this.txtLog.WordWrap = false;
			// 
			// frmDebug
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(480, 320);
			this.Controls.Add(this.txtLog);
			this.Name = "frmDebug";
			this.Text = "Debug";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
