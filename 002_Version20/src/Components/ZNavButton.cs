/*
 * Swaps the control's BackgroundImage among five caller-supplied images to show an image button's
 * state. The mouse and enabled-state overrides update two flags and then call SelectBackground,
 * which is the single place where state is mapped to an image, using a fixed priority.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Version2_0.Components
{
	public class ZNavButton : System.Windows.Forms.Control
	{
		/// <summary>
		/// Set by OnMouseEnter, cleared by OnMouseLeave, and read only in SelectBackground.
		/// </summary>
		bool mMouseOver;
		bool mMouseDown;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Component Properties
		/// <summary>
		/// Setting any of these images does not redraw anything by itself; the new image shows the
		/// next time SelectBackground runs on creation or a state change.
		/// </summary>
		Image mDown;
		Image mUp;
		Image mOver;
		Image mFocus;
		Image mDisabled;

		public System.Drawing.Image Image_Down
		{
			get{return mDown;}
			set{mDown=value;}
		}
		
		public System.Drawing.Image Image_Up
		{
			get{return mUp;}
			set{mUp=value;}
		}
		
		public System.Drawing.Image Image_Over
		{
			get{return mOver;}
			set{mOver=value;}
		}
		
		public System.Drawing.Image Image_Focus
		{
			get{return mFocus;}
			set{mFocus=value;}
		}
		
		public System.Drawing.Image Image_Disabled
		{
			get{return mDisabled;}
			set{mDisabled=value;}
		}
		#endregion

		#region Requied Methods
		/// <summary>
		/// Registers with the given container before designer setup, so the container can dispose
		/// this control along with its other components.
		/// </summary>
		public ZNavButton(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();

		}
		
		public ZNavButton()
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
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
		#endregion

		#region Control methods
		protected override void OnCreateControl()
		{
			// Picks the starting image before the base creation logic runs, so Up or Disabled is
			// in place from the start.
			SelectBackground();
			base.OnCreateControl ();
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			mMouseOver=true;
			SelectBackground();
			base.OnMouseEnter (e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			mMouseOver=false;
			SelectBackground();
			base.OnMouseLeave(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			mMouseDown=true;
			SelectBackground();
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			mMouseDown=false;
			SelectBackground();
			base.OnMouseUp(e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			SelectBackground();
			base.OnEnabledChanged(e);
		}

		/// <summary>
		/// Priority is disabled, pressed, hovered, focused, then up. For example, pressing an
		/// enabled button shows Image_Down, and releasing it with the mouse still over it shows
		/// Image_Over.
		/// </summary>
		private void SelectBackground()
		{
			if(Enabled)
			{
				if(mMouseDown)
					BackgroundImage=Image_Down;
				else if(mMouseOver)
					BackgroundImage=Image_Over;
				else if(Focused)
					BackgroundImage=Image_Focus;
				else
					BackgroundImage=Image_Up;
			}
			else
				BackgroundImage=Image_Disabled;

		}
		#endregion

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
