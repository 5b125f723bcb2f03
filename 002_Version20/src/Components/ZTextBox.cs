/*
 * Draws a labelled frame (a filled tab holding a caption above an outlined box) and hosts a
 * borderless inner TextBox that fills the box. Text, PasswordChar and ReadOnly pass straight
 * through to the inner box, while Label, Font_Label and LabelColor are stored here and only
 * trigger a repaint. The inner box is built in InitializeComponent, added to Controls in
 * OnCreateControl, then placed and wired in OnLayout. Its TextChanged and KeyPress are raised
 * again as this control's own events.
 */
namespace Version2_0.Components {
  using System;
  using System.Drawing;
  using System.Drawing.Text;
  using System.Windows.Forms;
  using System.ComponentModel;
  using System.Drawing.Drawing2D;

  public class ZTextBox : Control {
    /// <summary>
    /// Height in pixels of the caption strip; the frame rectangle starts at this y and the inner
    /// box one pixel below it.
    /// </summary>
    private const int Label_Height = 12;
    private TextBox      textBox1;
    private Container    components = null;
    public   string      mLabel = "Label";
    private  Font        mLabelFont = new Font("Microsoft Sans Serif", 6.5f);
    private  Color       mLabelColor = Color.White;

    public ZTextBox(IContainer container) {
      container.Add(this);
      InitializeComponent();
    }

    public ZTextBox() {
      InitializeComponent();
      PerformLayout();
    }

    protected override void Dispose(bool disposing) {
      if (disposing && components != null)
        components.Dispose();

      base.Dispose(disposing);
    }

    protected override void OnPaint(PaintEventArgs e) {
      base.OnPaint (e);

      Graphics g = e.Graphics;
      g.SmoothingMode = SmoothingMode.AntiAlias;
      // Tab outline: a flat top from x 2 to 100 slanting out to x 130 at the strip's bottom, with
      // the top-left corner clipped between (2,0) and (0,2).
      Point[] points = {
        new Point(2, 0),
        new Point(100,0),
        new Point(130, Label_Height),
        new Point(0, Label_Height),
        new Point(0, 2)
      };

      SolidBrush bFill = new SolidBrush(Color.FromArgb(106, 103, 96));
      g.FillPolygon (bFill, points);

      Pen pStroke = new Pen (Color.FromArgb(187, 183, 175), 1.0f);

      // Subtracting the pen width keeps the right and bottom edges inside the client area; with
      // Height 40 the rectangle runs from y 12 with height 27.
      g.DrawRectangle (pStroke, 0, Label_Height, Width - pStroke.Width, Height - Label_Height - pStroke.Width);

      SolidBrush bLabel = new SolidBrush (LabelColor);
      g.DrawString (Label, Font_Label, bLabel,
        new PointF(2,0)
      );
      bFill.Dispose ();
      pStroke.Dispose ();
      bLabel.Dispose ();
    }

    protected override void OnCreateControl() {
      ResizeRedraw = true;
      // The inner box joins Controls only here, so it is not shown until the control is created.
      Controls.Add(textBox1);
      base.OnCreateControl();
    }

    protected override void OnLayout(LayoutEventArgs levent) {
      textBox1.Location = new Point(1,Label_Height + 1);
      // Leaves a one-pixel margin inside the frame: Width 120 and Height 40 give a box at (1,13)
      // sized 118 by 26.
      textBox1.Size = new Size(Width - 2, Height - (Label_Height + 2));
      // OnLayout runs many times, so each handler is removed before being added; without this,
      // every layout would add another subscription and each event would be raised once per
      // layout.
      textBox1.TextChanged -= new System.EventHandler(this.textBox1_TextChanged);
      textBox1.KeyPress    -= new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
      textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
      textBox1.KeyPress    += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
      base.OnLayout (levent);
    }

    public override string Text {
      get { return textBox1.Text; }
      set { textBox1.Text = value; }
    }

    public char PasswordChar {
      get { return textBox1.PasswordChar; }
      set { textBox1.PasswordChar = value; }
    }

    public string Label {
      get { return mLabel; }
      set { 
        mLabel = value; 
        Invalidate();
      }
    }

    public Font Font_Label {
      get { return mLabelFont; }
      set { 
        mLabelFont = value; 
        Invalidate();
      }
    }

    public Color LabelColor {
      get { return mLabelColor; }
      set { 
        mLabelColor = value; 
        Invalidate();
      }
    }

    public bool ReadOnly {
      get { return textBox1.ReadOnly; }
      set { 
        // A read-only box also leaves the tab order.
        textBox1.TabStop = !value;
        textBox1.ReadOnly = value; 
      }
    }

    // Required method for Designer support - do not modify
    // the contents of this method with the code editor.
    private void InitializeComponent() {
      this.textBox1 = new System.Windows.Forms.TextBox();
      this.textBox1.AutoSize    = false;
      this.textBox1.BackColor   = System.Drawing.Color.FromArgb(245, 247, 238);
      this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.textBox1.Location = new System.Drawing.Point(17, 17);
      this.textBox1.Name = "textBox1";
      this.textBox1.ScrollBars = ScrollBars.Vertical;
      this.textBox1.Size = new System.Drawing.Size(100, 20);
      this.textBox1.TabIndex = 0;
      this.textBox1.Text = "textBox1";
      this.TabStop = false;
    }

    /// <summary>
    /// Lets subscribers to this control see edits made in the inner box.
    /// </summary>
    private void textBox1_TextChanged(object sender, System.EventArgs e) {
      OnTextChanged (e);
    }

    private void textBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
      OnKeyPress (e);
    }
  }
}
