/*
 * A picture toggle in which each mouse press flips Checked, and painting draws one of three images
 * at the origin, depending on hover and checked state. Assigning Checked a different value
 * repaints and invokes the handlers registered through OnCheckChanged; assigning the same value
 * does nothing. Mouse enter and leave set a private hover flag, which also repaints.
 */
namespace Version2_0.Components
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;

	public class ZToggle : System.Windows.Forms.Control
	{
		private System.Drawing.Image mUp;
		private System.Drawing.Image mOver;
		private System.Drawing.Image mDown;
    private bool                 mChecked;
    private bool                 mHover;
    /// <summary>
    /// Delegate behind OnCheckChanged; null while no handler is subscribed.
    /// </summary>
    private System.EventHandler  h;
    /// <summary>
    /// Created in InitializeComponent and disposed together with the control.
    /// </summary>
    private System.ComponentModel.Container components = null;

		public ZToggle(IContainer container)
		{
			container.Add (this);
			InitializeComponent();
		}

		public ZToggle()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		public Image Up {
			get { return mUp; }
			set { mUp = value; Invalidate(); }
		}

		public Image Over {
			get { return mOver; }
			set { mOver = value; Invalidate(); }
		}

		public Image Down {
			get { return mDown; }
			set { mDown = value; Invalidate(); }
		}

		public bool    Checked {
			get { return mChecked; }
			set {
				if (value != mChecked) {
				  mChecked = value;
				  Invalidate();
				  if (h != null) {
				    // Handlers receive null event arguments, so they must not read them.
				    h (this, null);
				  }
				}
			}
		}

		protected override void OnMouseEnter(System.EventArgs e)
		{
			Hover = true;
			base.OnMouseEnter (e);
		}

		protected override void OnMouseLeave(System.EventArgs e)
		{
			Hover = false;
			base.OnMouseLeave (e);
		}

		private bool Hover {
			get { return mHover; }
			set {
				mHover = value;
				Invalidate();
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Flips on the press itself, for any mouse button, and the setter then notifies.
			Checked = !Checked;
			base.OnMouseDown (e);
		}

		public event System.EventHandler OnCheckChanged {
			// The accessors lock on the instance while combining delegates.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { h += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { h -= value; }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Hover wins, so the checked picture is hidden while the pointer is over the control.
			// An image not yet assigned draws nothing.
			if (Hover) {
				if (mOver != null) e.Graphics.DrawImage (mOver, 0, 0);
			}
			else if (Checked) {
				if (mDown != null) e.Graphics.DrawImage (mDown, 0, 0);
			}
			else {
				if (mUp != null) e.Graphics.DrawImage (mUp, 0, 0);
			}
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
