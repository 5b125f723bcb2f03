/*
 * Renders a push button from per-state bitmap pieces: a left cap, a right cap and a stretcher that
 * fills the width between them. Mouse, keyboard, focus and enable events set the mDown and
 * mMouseIn flags and call PerformLayout, so OnLayout picks the state's pieces and rebuilds the
 * cached mImage through CreateImage. Invalidate then makes OnPaint draw that image with the
 * caption centered. CreateImage is public and static, and the latch button reuses it with its own
 * pieces.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace Version2_0.Components
{
	/// <summary>
	/// Push button drawn from stretched bitmap pieces.
	/// </summary>
	public class ZButton : System.Windows.Forms.Button
	{
		/// <summary>
		/// Composite image for the current state and size, rebuilt on every layout pass and drawn
		/// as-is by OnPaint.
		/// </summary>
		private Image mImage;
		/// <summary>
		/// True from a mouse press or space-key press until the next mouse or key release.
		/// </summary>
		private bool mDown;
		/// <summary>
		/// True between MouseEnter and MouseLeave; selects the over pieces unless the button is
		/// down.
		/// </summary>
		private bool mMouseIn;
		/// <summary>
		/// Pieces are static, so every instance shares one copy of each, loaded from embedded
		/// resources in frmMain's assembly with names resolved relative to that type's namespace.
		/// </summary>
		private static Bitmap disabled_left = new Bitmap(typeof(frmMain), "elements.buttons.generic_button.button_disabled_left.png");
		private static Bitmap disabled_right = new Bitmap(typeof(frmMain), "elements.buttons.generic_button.button_disabled_right.png");
		private static Bitmap disabled_stretcher = new Bitmap(typeof(frmMain), "elements.buttons.generic_button.button_disabled_stretcher.png");
		private static Bitmap down_left = new Bitmap(typeof(frmMain), "elements.buttons.generic_button.button_down_left.png");
		private static Bitmap down_right = new Bitmap(typeof(frmMain), "elements.buttons.generic_button.button_down_right.png");
		private static Bitmap down_stretcher = new Bitmap(typeof(frmMain), "elements.buttons.generic_button.button_down_stretcher.png");
		private static Bitmap over_left = new Bitmap(typeof(frmMain), "elements.buttons.generic_button.button_over_left.png");
		private static Bitmap over_right = new Bitmap(typeof(frmMain), "elements.buttons.generic_button.button_over_right.png");
		private static Bitmap over_stretcher = new Bitmap(typeof(frmMain), "elements.buttons.generic_button.button_over_stretcher.png");
		private static Bitmap up_focused_left = new Bitmap(typeof(frmMain), "elements.buttons.generic_button.button_up_focus_left.png");
		private static Bitmap up_focused_right = new Bitmap(typeof(frmMain), "elements.buttons.generic_button.button_up_focus_right.png");
		private static Bitmap up_focused_stretcher = new Bitmap(typeof(frmMain), "elements.buttons.generic_button.button_up_focus_stretcher.png");
		private static Bitmap up_left = new Bitmap(typeof(frmMain), "elements.buttons.generic_button.button_up_left.png");
		private static Bitmap up_right = new Bitmap(typeof(frmMain), "elements.buttons.generic_button.button_up_right.png");
		private static Bitmap up_stretcher = new Bitmap(typeof(frmMain), "elements.buttons.generic_button.button_up_stretcher.png");

		/// <summary>
		/// Chains to the parameterless constructor, so InitializeComponent runs before the button
		/// joins the container.
		/// </summary>
		public ZButton(IContainer container) : this()
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

		}

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ZButton()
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
		/// Picks pieces by priority: disabled, then down, then mouse over, then focused, then plain
		/// up. Rebuilding at the current Width and Height means a resize also yields a matching
		/// image.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout (levent);
			// The old image is released first because each pass allocates a new bitmap.
			if(mImage != null)
				mImage.Dispose();
			if(Enabled)
			{
				// enabled
				if(mDown == false)
				{
					if(mMouseIn == false)
					{
						if(Focused == false)
						{// up
							mImage = CreateImage(Width, Height, up_left, up_right, up_stretcher);
						}
						else
						{//focused
							mImage = CreateImage(Width, Height, up_focused_left, up_focused_right, up_focused_stretcher);
						}
					}
					else
					{// mouse over
						mImage = CreateImage(Width, Height, over_left, over_right, over_stretcher);
					}
				}
				else
				{// down
					mImage = CreateImage(Width, Height, down_left, down_right, down_stretcher);
				}
			}
			else
			{//disabled
				mImage = CreateImage(Width, Height, disabled_left, disabled_right, disabled_stretcher);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Draws the image cached by OnLayout; the handlers call PerformLayout before
			// Invalidate so it is current here.
			e.Graphics.DrawImage(mImage, 0, 0);
			string s = Text;
			SolidBrush b = new SolidBrush(Enabled?this.ForeColor:Color.Gray);
			SizeF size = e.Graphics.MeasureString(s, this.Font);
			// Centers the caption: for Width 100, Height 24 and a measured size of 40 by 14 the
			// text starts at (30, 5).
			PointF p = new PointF((Width - size.Width) / 2, (Height - size.Height) / 2);
			e.Graphics.DrawString(s, this.Font, b, p);
			b.Dispose();
		}

		/// <summary>
		/// Builds the bitmap row by row: the left piece's pixels, then stretcher pixels filling the
		/// gap, then the right piece's pixels. Pixels are copied four bytes at a time, so all
		/// bitmaps are expected to use a four-byte pixel format.
		/// </summary>
		unsafe public static Bitmap CreateImage(int Width, int Height, Bitmap left, Bitmap right, Bitmap stretcher)
		{	
			// The width never drops below both caps together: with caps 6 and 6 wide and Width 10,
			// the image becomes 12 wide and the middle gets zero columns.
			if(Width < left.Width + right.Width)
				Width = left.Width + right.Width;
			Bitmap bmp = new Bitmap(Width, Height);
			System.Drawing.Imaging.BitmapData bmd = bmp.LockBits(new Rectangle(0, 0, Width, Height), System.Drawing.Imaging.ImageLockMode.WriteOnly, bmp.PixelFormat);
			byte* pb = (byte*)(void*)bmd.Scan0.ToPointer();

			// Each piece is resized to Height so its rows line up with the target's rows.
			Bitmap bmp_left = new Bitmap(left, left.Width, Height);
			Bitmap bmp_right = new Bitmap(right, right.Width, Height);
			Bitmap bmp_stretcher = new Bitmap(stretcher, stretcher.Width, Height);

			System.Drawing.Imaging.BitmapData bmp_left_data = bmp_left.LockBits(new Rectangle(0, 0, bmp_left.Width, bmp_left.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, bmp_left.PixelFormat);
			// The stretcher and right piece are locked with the left piece's pixel format, so all
			// three are read in one layout.
			System.Drawing.Imaging.BitmapData bmp_stretcher_data = bmp_stretcher.LockBits(new Rectangle(0, 0, bmp_stretcher.Width, bmp_stretcher.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, bmp_left.PixelFormat);
			System.Drawing.Imaging.BitmapData bmp_right_data = bmp_right.LockBits(new Rectangle(0, 0, bmp_right.Width, bmp_right.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, bmp_left.PixelFormat);

			byte* pbl = (byte*)(void*)bmp_left_data.Scan0.ToPointer();
			byte* pbst = (byte*)(void*)bmp_stretcher_data.Scan0.ToPointer();
			byte* pbr = (byte*)(void*)bmp_right_data.Scan0.ToPointer();

			for(int y = 0; y < Height; y++)
			{
				for(int x = 0; x < bmp_left_data.Width; x++)	
				{
					*pb = *pbl;
					*(pb+1) = *(pbl + 1);
					*(pb+2) = *(pbl + 2);
					*(pb+3) = *(pbl + 3);
					pb+=4;
					pbl+=4;
				}
				for(int x = 0; x < Width - bmp_left_data.Width - bmp_right_data.Width; x++)	
				{
					*pb = *pbst;
					*(pb+1) = *(pbst + 1);
					*(pb+2) = *(pbst + 2);
					*(pb+3) = *(pbst + 3);
					pb+=4;
				}
				// The stretcher pointer advances one pixel per row, not per column, so each row's
				// middle repeats a single stretcher pixel.
				pbst+=4;
				for(int x = 0; x < bmp_right_data.Width; x++)	
				{
					*pb = *pbr;
					*(pb+1) = *(pbr + 1);
					*(pb+2) = *(pbr + 2);
					*(pb+3) = *(pbr + 3);
					pb+=4;
					pbr+=4;
				}
			}
			
			bmp_left.UnlockBits(bmp_left_data);
			bmp_stretcher.UnlockBits(bmp_stretcher_data);
			bmp_right.UnlockBits(bmp_right_data);
			bmp_left.Dispose();
			bmp_stretcher.Dispose();
			bmp_right.Dispose();

			
			// The caller owns the returned bitmap; OnLayout disposes it on its next pass.
			bmp.UnlockBits(bmd);
			return bmp;
		}
		/// <summary>
		/// Setting Down rebuilds the image and repaints, so a press or release shows immediately.
		/// </summary>
		private bool Down
		{
			set
			{
				mDown = value;
				PerformLayout();
				Invalidate();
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
			Invalidate();
			base.OnMouseEnter (e);
		}
		protected override void OnMouseLeave(EventArgs e)
		{
			mMouseIn = false;
			PerformLayout();
			Invalidate();
			base.OnMouseLeave (e);
		}
		/// <summary>
		/// Focus changes need a new image because OnLayout checks Focused when the button is
		/// neither down nor hovered.
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
			PerformLayout();
			Invalidate();
			base.OnGotFocus (e);
		}
		protected override void OnLostFocus(EventArgs e)
		{
			PerformLayout();
			Invalidate();
			base.OnLostFocus (e);
		}
		protected override void OnEnabledChanged(EventArgs e)
		{
			PerformLayout();
			Invalidate();
			base.OnEnabledChanged (e);
		}
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Key value 32 is the space key; only it presses the button, while any key release
			// clears it.
			if(e.KeyValue == 32)
				Down = true;
			base.OnKeyDown (e);
		}
		protected override void OnKeyUp(KeyEventArgs e)
		{
			Down = false;
			base.OnKeyUp (e);
		}

		private void InitializeComponent()
		{
		}
	}
}
