/*
 * Collects each codec the shared H.323 control reports while this window is open. The constructor
 * subscribes to the control's Codec event and the Closed handler unsubscribes, so the control
 * stops calling into a closed window. Each event adds one line to the list.
 */
namespace Version2_0
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Lists the codecs the H.323 control reports while this window is open.
	/// </summary>
	public class frmCodecs : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListBox lstCodecs;
		private AxVOIPLib.AxH323 axH323;

		public frmCodecs(AxVOIPLib.AxH323 axH323)
		{
			InitializeComponent();

			this.axH323 = axH323;
			axH323.Codec += new AxVOIPLib._IH323Events_CodecEventHandler(axH323_Codec);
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

		private void axH323_Codec(object sender, AxVOIPLib._IH323Events_CodecEvent e)
		{
			// A codec with name X and number 3 is listed as "X (3)".
			lstCodecs.Items.Add(string.Format("{0} ({1})", e.capName, e.capNumber));
		}

		private void frmCodecs_Closed(object sender, System.EventArgs e)
		{
			axH323.Codec -= new AxVOIPLib._IH323Events_CodecEventHandler(axH323_Codec);
		}

		#region Designer Generated Code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lstCodecs = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// lstCodecs
			// 
			this.lstCodecs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstCodecs.IntegralHeight = false;
			this.lstCodecs.Name = "lstCodecs";
			this.lstCodecs.TabIndex = 0;
			// 
			// frmCodecs
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(240, 160);
			this.Controls.Add(this.lstCodecs);
			this.Name = "frmCodecs";
			this.Text = "Codecs";
			this.Closed += new System.EventHandler(this.frmCodecs_Closed);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
