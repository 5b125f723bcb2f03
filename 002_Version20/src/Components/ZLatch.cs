/*
 * Renders a latch-style button with the same three-piece drawing as the push button, using latch
 * pieces and the shared ZButton.CreateImage. Event handlers set mDown or mMouseIn and call
 * PerformLayout. OnLayout picks the pieces, rebuilds mImage and calls Invalidate itself, so
 * OnPaint then draws it with the caption centered. The pressed state lasts only until the next
 * mouse or key release.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace Version2_0.Components
{
	/// <summary>
	/// Latch button drawn from stretched bitmap pieces.
	/// </summary>
	public class ZLatch : System.Windows.Forms.Button
	{
		/// <summary>
		/// Composite image rebuilt on each layout pass; the previous one is disposed first.
		/// </summary>
		private Image mImage;
		private bool mDown;
		private bool mMouseIn;
		/// <summary>
		/// Static latch pieces, loaded once per class and shared by all instances, resolved from
		/// embedded resources relative to frmMain's namespace.
		/// </summary>
		private static Bitmap disabled_left = new Bitmap(typeof(frmMain), "elements.buttons.Latch.latch_disabled_left.png");
		private static Bitmap disabled_right = new Bitmap(typeof(frmMain), "elements.buttons.Latch.latch_disabled_right.png");
		private static Bitmap disabled_stretcher = new Bitmap(typeof(frmMain), "elements.buttons.Latch.latch_disabled_stretcher.png");
		private static Bitmap down_left = new Bitmap(typeof(frmMain), "elements.buttons.Latch.latch_down_left.png");
		private static Bitmap down_right = new Bitmap(typeof(frmMain), "elements.buttons.Latch.latch_down_right.png");
		private static Bitmap down_stretcher = new Bitmap(typeof(frmMain), "elements.buttons.Latch.latch_down_stretcher.png");
		private static Bitmap over_left = new Bitmap(typeof(frmMain), "elements.buttons.Latch.latch_over_left.png");
		private static Bitmap over_right = new Bitmap(typeof(frmMain), "elements.buttons.Latch.latch_over_right.png");
		private static Bitmap over_stretcher = new Bitmap(typeof(frmMain), "elements.buttons.Latch.latch_over_stretcher.png");
		private static Bitmap up_focused_left = new Bitmap(typeof(frmMain), "elements.buttons.Latch.latch_up_focused_left.png");
		private static Bitmap up_focused_right = new Bitmap(typeof(frmMain), "elements.buttons.Latch.latch_up_focused_right.png");
		private static Bitmap up_focused_stretcher = new Bitmap(typeof(frmMain), "elements.buttons.Latch.latch_up_focused_stretcher.png");
		private static Bitmap up_left = new Bitmap(typeof(frmMain), "elements.buttons.Latch.latch_up_left.png");
		private static Bitmap up_right = new Bitmap(typeof(frmMain), "elements.buttons.Latch.latch_up_right.png");
		private static Bitmap up_stretcher = new Bitmap(typeof(frmMain), "elements.buttons.Latch.latch_up_stretcher.png");

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Adds itself to the container before InitializeComponent runs.
		/// </summary>
		public ZLatch(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}

		public ZLatch()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Checks states in the order disabled, down, mouse over, focused, up, and the first that
		/// holds picks the pieces. A pressed latch under the mouse therefore shows the down pieces.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout (levent);
			if(mImage != null)
				mImage.Dispose();
			if(Enabled)
			{
				// enabled
				if(mDown)
				{// down
					mImage = ZButton.CreateImage(Width, Height, down_left, down_right, down_stretcher);
				}
				else if(mMouseIn)
				{// mouseover
					mImage = ZButton.CreateImage(Width, Height, over_left, over_right, over_stretcher);
				}
				else if(Focused)
				{// focused
					mImage = ZButton.CreateImage(Width, Height, up_focused_left, up_focused_right, up_focused_stretcher);
				}
				else
				{// up
					mImage = ZButton.CreateImage(Width, Height, up_left, up_right, up_stretcher);
				}
			}
			else
			{
				mImage = ZButton.CreateImage(Width, Height, disabled_left, disabled_right, disabled_stretcher);
			}
			// Invalidating here means every caller of PerformLayout gets a repaint without
			// invalidating on its own.
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.DrawImage(mImage, 0, 0);
			string s = Text;
			// Disabled captions are gray regardless of ForeColor.
			SolidBrush b = new SolidBrush(Enabled?this.ForeColor:Color.Gray);
			SizeF size = e.Graphics.MeasureString(s, this.Font);
			// Centers the caption: in an 80 by 20 latch, text measured 30 by 12 starts at (25, 4).
			PointF p = new PointF((Width - size.Width) / 2, (Height - size.Height) / 2);
			e.Graphics.DrawString(s, this.Font, b, p);
			b.Dispose();
		}

		/// <summary>
		/// The setter relies on the Invalidate inside OnLayout for the repaint.
		/// </summary>
		private bool Down
		{
			set
			{
				mDown = value;
				PerformLayout();
			}
			get
			{
				return mDown;
			}
		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			Down = true;
			base.OnMouseDown (e);
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			Down = false;
			base.OnMouseUp (e);
		}
		protected override void OnMouseEnter(EventArgs e)
		{
			mMouseIn = true;
			PerformLayout();
			base.OnMouseEnter (e);
		}
		protected override void OnMouseLeave(EventArgs e)
		{
			mMouseIn = false;
			PerformLayout();
			base.OnMouseLeave (e);
		}
		/// <summary>
		/// Focus changes need a new image because OnLayout checks Focused when the latch is neither
		/// down nor hovered.
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
			PerformLayout();
			base.OnGotFocus (e);
		}
		protected override void OnLostFocus(EventArgs e)
		{
			PerformLayout();
			base.OnLostFocus (e);
		}
		protected override void OnEnabledChanged(EventArgs e)
		{
			PerformLayout();
			base.OnEnabledChanged (e);
		}
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Only the space key, value 32, presses the latch.
			if(e.KeyValue == 32)
				Down = true;
			base.OnKeyDown (e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			// Releasing any key clears the pressed state, not only the space key.
			Down = false;
			base.OnKeyUp (e);
		}

		private void InitializeComponent()
		{
		}
	}
}
