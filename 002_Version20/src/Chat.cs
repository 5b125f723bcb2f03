/*
 * A bare form with only designer setup: a component container, a 292 by 266 client area and the
 * title Chat; no controls, data or event handlers are added.
 */
namespace Version2_0
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Empty chat window; the code gives it nothing to show.
	/// </summary>
	public class Chat : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		public Chat()
		{
			InitializeComponent();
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
			// 
			// Chat
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Name = "Chat";
			this.Text = "Chat";

		}
		#endregion
	}
}
