/*
 * Draws a two-state box from embedded bitmaps, in tick or check style, with its label to the
 * right. Clicking or pressing space toggles Checked, whose setter repaints and raises
 * OnCheckChanged only when the value actually changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Version2_0
{
	public class ZCheckBox : System.Windows.Forms.Control
	{
		public enum Style{TickBox,CheckBox}
		/// <summary>
		/// These bitmaps are static and shared; ticked also sets the control height and the label
		/// offset for both styles.
		/// </summary>
		private static Bitmap ticked=new Bitmap(typeof(ZCheckBox),"elements.checks.tickbox_on.png");
		private static Bitmap notTicked=new Bitmap(typeof(ZCheckBox),"elements.checks.tickbox_off.png");
		private static Bitmap check=new Bitmap(typeof(ZCheckBox),"elements.checks.checkbox_on.png");
		private static Bitmap notCheck=new Bitmap(typeof(ZCheckBox),"elements.checks.checkbox_off.png");
		private EventHandler OnCheckChangedHandlers;
		private Style mStyle=Style.TickBox;
		public Style ButtonStyle
		{
			get{return mStyle;}
			set
			{
				mStyle=value;
				Invalidate();
			}
		}
		public event EventHandler OnCheckChanged
		{
			add 
			{
				lock(this){OnCheckChangedHandlers+=value;}
			}
			remove
			{
				lock(this){OnCheckChangedHandlers-=value;}
			}
		}

		private bool mChecked=false;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ZCheckBox(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			// Required for Windows.Forms Class Composition Designer support
			InitializeComponent();

		}

		public ZCheckBox()
		{
			// Required for Windows.Forms Class Composition Designer support
			InitializeComponent();

		}
		public bool Checked
		{
			get{return mChecked;}
			set
			{
				// The event fires on every real change, including before the control is created,
				// and only after the repaint has been requested.
				if(value!=mChecked)
				{
					mChecked=value;
					Invalidate();
					if(OnCheckChangedHandlers!=null) OnCheckChangedHandlers(this,null);
				}
			}
		}


		protected override void OnPaint(PaintEventArgs e) 
		{ 
			base.OnPaint(e);
			Graphics g=e.Graphics;

			if(ButtonStyle==Style.TickBox)
				g.DrawImage(mChecked?ticked:notTicked,0,0);
			else
				g.DrawImage(mChecked?check:notCheck,0,0);

			string sText=Text;
			SolidBrush oTextColour=new SolidBrush(Enabled?ForeColor:Color.Gray);
			SizeF stringSize=e.Graphics.MeasureString(sText,Font);
			// The label starts 4 pixels right of the tickbox image and is centred vertically. With
			// a 16-pixel-high control and 14-pixel-high text, y is 1.
			PointF p=new PointF(ticked.Width+4,(Height-stringSize.Height)/2);
			g.DrawString(sText,Font,oTextColour,p);
			oTextColour.Dispose();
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
		#region Component Designer generated code
		protected override void OnCreateControl() 
		{
			// Forces the height to the tickbox bitmap's height at creation, overriding any height
			// set earlier.
			Height=ticked.Height;
			base.OnCreateControl();
		}


		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// ZCheckBox
			// 
			this.BackColor = System.Drawing.SystemColors.Control;

		}
		#endregion

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Only the space character toggles; every key press still reaches the base handler.
			if(e.KeyChar==' ')
				Checked=!Checked;

			base.OnKeyPress (e);
		}

		protected override void OnClick(EventArgs e)
		{
			Checked=!Checked;
			base.OnClick (e);
		}
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
				// Repaints so that a changed label appears at once.
				Invalidate();
			}
		}
	}
}
