/*
 * Draws a tab as one composite image built from three-part bitmaps (left, stretcher, right), plus
 * centred text. Changes to selection, hover, focus, enabled state or the flash phase all call
 * PerformLayout. OnLayout then disposes the old image, builds a new one at the current size and
 * invalidates, and OnPaint draws the result. A thread-pool timer can flash the tab by toggling a
 * phase flag and marshalling the rebuild back to the control's thread.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace Version2_0.Components
{
	public class ZTab : System.Windows.Forms.Control
	{
		/// <summary>
		/// Loaded once from resources embedded beside frmMain and shared by every tab; nothing here
		/// disposes them.
		/// </summary>
		static Bitmap off_disabled_left=new Bitmap(typeof(Version2_0.frmMain),"elements.tabs.tab_off_disabled_left.png");
		static Bitmap off_disabled_stretcher=new Bitmap(typeof(Version2_0.frmMain),"elements.tabs.tab_off_disabled_stretcher.png");
		static Bitmap off_disabled_right=new Bitmap(typeof(Version2_0.frmMain),"elements.tabs.tab_off_disabled_right.png");
		static Bitmap hover_left=new Bitmap(typeof(Version2_0.frmMain),"elements.tabs.tab_over_left.png");
		static Bitmap hover_stretcher=new Bitmap(typeof(Version2_0.frmMain),"elements.tabs.tab_over_stretcher.png");
		static Bitmap hover_right=new Bitmap(typeof(Version2_0.frmMain),"elements.tabs.tab_over_right.png");
		static Bitmap off_left=new Bitmap(typeof(Version2_0.frmMain),"elements.tabs.tab_off_left.png");
		static Bitmap off_stretcher=new Bitmap(typeof(Version2_0.frmMain),"elements.tabs.tab_off_stretcher.png");
		static Bitmap off_right=new Bitmap(typeof(Version2_0.frmMain),"elements.tabs.tab_off_right.png");
		static Bitmap on_left=new Bitmap(typeof(Version2_0.frmMain),"elements.tabs.tab_on_left.png");
		static Bitmap on_stretcher=new Bitmap(typeof(Version2_0.frmMain),"elements.tabs.tab_on_stretcher.png");
		static Bitmap on_right=new Bitmap(typeof(Version2_0.frmMain),"elements.tabs.tab_on_right.png");

		/// <summary>
		/// One-pixel placeholder, so the first OnLayout has an image to dispose and OnPaint has a
		/// non-null image to draw.
		/// </summary>
		Image mImage=new Bitmap(1,1);
		System.Threading.Timer timer;

		private bool mSelected=false;
		private EventHandler OnSelectChangedHandlers;

		public bool Selected 
		{
			get{return mSelected;}
			set
			{
				// The event fires only on a real change and only once the control is created, so
				// setting Selected during setup is silent. The layout rebuild runs even when the
				// value is unchanged.
				if(mSelected!=value)
				{
					mSelected=value;
					if(Created && OnSelectChangedHandlers!=null)
						OnSelectChangedHandlers(this,null);
				}
				PerformLayout();
			}
		}
		public event EventHandler OnSelectChanged 
		{
			add 
			{
				// Locks on the instance so that concurrent subscribers don't lose each other's
				// handlers.
				lock(this){OnSelectChangedHandlers+=value;}
			}
			remove
			{
				lock(this){OnSelectChangedHandlers-=value;}
			}
		}

		private bool mFlash=false;
		public bool Flash
		{
			get{return mFlash;}
			set
			{
				if(value!=mFlash)
				{
					mFlash=value;
					if(value)
					{
						// The first tick comes after 500 ms and then every 500 ms, so the
						// highlight alternates each half second.
						timer.Change(500,500);
					}
					else
					{
						// Stops the timer and rebuilds at once, so the tab doesn't stay in the
						// highlighted phase.
						timer.Change(-1,-1);
						PerformLayout();
					}
				}
			}
		}
		
		private bool flashOn=false;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private bool mMouseIn;

		public ZTab(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			// Required for Windows.Forms Class Composition Designer support
			InitializeComponent();
			// Flash is still false here, so the timer is created stopped (-1 means never) until
			// the Flash setter changes it.
			timer=new System.Threading.Timer(new TimerCallback(flash),null,(mFlash?500:-1),(mFlash?500:-1));
		}

		public ZTab()
		{
			// Required for Windows.Forms Class Composition Designer support
			InitializeComponent();
			timer=new System.Threading.Timer(new TimerCallback(flash),null,(mFlash?500:-1),(mFlash?500:-1));
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The timer is disposed before the base cleanup, so no further ticks are
				// scheduled.
				timer.Dispose();
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout (levent);
			if(Created)
			{
				// While flashing, the on phase shows the hover set no matter whether the tab is
				// selected or enabled.
				mImage.Dispose();
				if(Flash && flashOn)
					mImage=ZButton.CreateImage(Width,Height,hover_left,hover_right,hover_stretcher);
				else if(Selected)
				{
					if(Enabled)
					{
						// For example, a selected, enabled tab that is neither hovered nor focused
						// uses the on_ set, and moving the mouse in switches it to the hover set.
						if(mMouseIn)
							mImage=ZButton.CreateImage(Width,Height,hover_left,hover_right,hover_stretcher);
						else if(Focused)
							mImage=ZButton.CreateImage(Width,Height,hover_left,hover_right,hover_stretcher);
						else
							mImage=ZButton.CreateImage(Width,Height,on_left,on_right,on_stretcher);
					}
					else
						mImage=ZButton.CreateImage(Width,Height,off_disabled_left,off_disabled_right,off_disabled_stretcher);
				}
				else
				{
					if(Enabled)
					{
						if(mMouseIn)
							mImage=ZButton.CreateImage(Width,Height,hover_left,hover_right,hover_stretcher);
						else if(Focused)
							mImage=ZButton.CreateImage(Width,Height,hover_left,hover_right,hover_stretcher);
						else
							mImage=ZButton.CreateImage(Width,Height,off_left,off_right,off_stretcher);
					}
					else
						mImage=ZButton.CreateImage(Width,Height,off_disabled_left,off_disabled_right,off_disabled_stretcher);
				}
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e) 
		{ 
			// Text is centred and lifted by 2 pixels. On a 100x24 tab with text measuring 40x14,
			// it is drawn at (30, 3).
			e.Graphics.DrawImage(mImage,0,0);

			string sText=Text;
			SolidBrush oTextColour=new SolidBrush(Enabled?ForeColor:Color.Gray);
			SizeF stringSize=e.Graphics.MeasureString(sText,Font);
			PointF p=new PointF((Width-stringSize.Width)/2,(Height-stringSize.Height)/2-2);
			e.Graphics.TextRenderingHint=System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
			e.Graphics.DrawString(sText,Font,oTextColour,p);
			oTextColour.Dispose();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// A press only ever selects; nothing here sets Selected back to false, so clearing it
			// must go through the property.
			Selected=true;
			base.OnMouseDown(e);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			mMouseIn=true;
			PerformLayout();
			base.OnMouseEnter (e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
      mMouseIn=false;
			PerformLayout();
			base.OnMouseLeave(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			PerformLayout();
			base.OnGotFocus(e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			PerformLayout();
			base.OnLostFocus(e);
		}
		protected override void OnEnabledChanged(EventArgs e)
		{
			PerformLayout();
			base.OnEnabledChanged (e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if(e.KeyValue==(int)Keys.Space)
				Selected=true;
			
			base.OnKeyDown (e);
		}
		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp (e);
		}

		/// <summary>
		/// Each tick flips the highlight phase and rebuilds the image. The timer ticks on a pool
		/// thread, so the image is rebuilt on the tab's own thread.
		/// </summary>
		private void flash(object o)
		{
			flashOn=!flashOn;
			// BeginInvoke needs a window handle, so ticks that arrive before the handle exists
			// only flip the phase.
			if(IsHandleCreated)
				BeginInvoke(new MethodInvoker(PerformLayout));
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
