/*
 * A telephone-style keypad control of twelve buttons laid out in three columns and four rows. Each
 * button's Click handler raises OnKeyPressed with that key's character, then plays a sound file
 * from the Sounds folder under the application's startup path. Every button is created with the
 * shared components container, so disposing the keypad releases them together.
 */
namespace Version2_0.Components
{
	using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

	// Declaration du delegué concernant l'évènement
	// OnKeyPress
	public class KeyPad : UserControl
	{
        private ZButton butHash;
        private ZButton butNine;
        private ZButton butSix;
        private ZButton butThree;
        private ZButton butZero;
        private ZButton butEight;
        private ZButton butFive;
        private ZButton butTwo;
        private ZButton butStar;
        private ZButton butSeven;
        private ZButton butFour;
        private ZButton butOne;
        /// <summary>
        /// Owns the twelve ZButtons created in InitializeComponent; Dispose releases it.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Subscribers receive one of '0' to '9', '*' or '#'.
        /// </summary>
        public delegate void KeyPressed(char c);
        private KeyPressed keyPressed;
        /// <summary>
        /// Custom accessors combine and remove subscribers explicitly on the private keyPressed
        /// field.
        /// </summary>
        public event KeyPressed OnKeyPressed
        {
            // Synchronized locks on this instance, so concurrent add and remove calls cannot
            // overwrite each other's combined delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.keyPressed = (KeyPressed)Delegate.Combine(this.keyPressed, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.keyPressed = (KeyPressed)Delegate.Remove(this.keyPressed, value);
            }
        }

        public KeyPad()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The container is disposed only on an explicit dispose, not from a finalizer;
        /// base.Dispose runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Buttons are 32 pixels square on a 40-pixel pitch, so columns sit at x = 8, 48, 88 and
        /// rows at y = 8, 48, 88, 128. For example, butFive at (0x30, 0x30) = (48, 48) is the
        /// middle key. The last row ends at 128 + 32 = 160, leaving an 8-pixel margin inside the
        /// 128 by 168 control. Tab indexes run 67 to 78 down each column in turn: 1, 4, 7, *, then
        /// 2, 5, 8, 0, then 3, 6, 9, #.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.butHash = new ZButton(this.components);
            this.butNine = new ZButton(this.components);
            this.butSix = new ZButton(this.components);
            this.butThree = new ZButton(this.components);
            this.butZero = new ZButton(this.components);
            this.butEight = new ZButton(this.components);
            this.butFive = new ZButton(this.components);
            this.butTwo = new ZButton(this.components);
            this.butStar = new ZButton(this.components);
            this.butSeven = new ZButton(this.components);
            this.butFour = new ZButton(this.components);
            this.butOne = new ZButton(this.components);
            base.SuspendLayout();
            this.butHash.Location = new Point(0x58, 0x80);
            this.butHash.Name = "butHash";
            this.butHash.Size = new Size(0x20, 0x20);
            this.butHash.TabIndex = 0x4e;
            this.butHash.Text = "#";
            this.butHash.Click += new EventHandler(this.butHash_Click);
            this.butNine.Location = new Point(0x58, 0x58);
            this.butNine.Name = "butNine";
            this.butNine.Size = new Size(0x20, 0x20);
            this.butNine.TabIndex = 0x4d;
            this.butNine.Text = "9";
            this.butNine.Click += new EventHandler(this.butNine_Click);
            this.butSix.Location = new Point(0x58, 0x30);
            this.butSix.Name = "butSix";
            this.butSix.Size = new Size(0x20, 0x20);
            this.butSix.TabIndex = 0x4c;
            this.butSix.Text = "6";
            this.butSix.Click += new EventHandler(this.butSix_Click);
            this.butThree.Location = new Point(0x58, 8);
            this.butThree.Name = "butThree";
            this.butThree.Size = new Size(0x20, 0x20);
            this.butThree.TabIndex = 0x4b;
            this.butThree.Text = "3";
            this.butThree.Click += new EventHandler(this.butThree_Click);
            this.butZero.Location = new Point(0x30, 0x80);
            this.butZero.Name = "butZero";
            this.butZero.Size = new Size(0x20, 0x20);
            this.butZero.TabIndex = 0x4a;
            this.butZero.Text = "0";
            this.butZero.Click += new EventHandler(this.butZero_Click);
            this.butEight.Location = new Point(0x30, 0x58);
            this.butEight.Name = "butEight";
            this.butEight.Size = new Size(0x20, 0x20);
            this.butEight.TabIndex = 0x49;
            this.butEight.Text = "8";
            this.butEight.Click += new EventHandler(this.butEight_Click);
            this.butFive.Location = new Point(0x30, 0x30);
            this.butFive.Name = "butFive";
            this.butFive.Size = new Size(0x20, 0x20);
            this.butFive.TabIndex = 0x48;
            this.butFive.Text = "5";
            this.butFive.Click += new EventHandler(this.butFive_Click);
            this.butTwo.Location = new Point(0x30, 8);
            this.butTwo.Name = "butTwo";
            this.butTwo.Size = new Size(0x20, 0x20);
            this.butTwo.TabIndex = 0x47;
            this.butTwo.Text = "2";
            this.butTwo.Click += new EventHandler(this.butTwo_Click);
            this.butStar.Location = new Point(8, 0x80);
            this.butStar.Name = "butStar";
            this.butStar.Size = new Size(0x20, 0x20);
            this.butStar.TabIndex = 70;
            this.butStar.Text = "*";
            this.butStar.Click += new EventHandler(this.butStar_Click);
            this.butSeven.Location = new Point(8, 0x58);
            this.butSeven.Name = "butSeven";
            this.butSeven.Size = new Size(0x20, 0x20);
            this.butSeven.TabIndex = 0x45;
            this.butSeven.Text = "7";
            this.butSeven.Click += new EventHandler(this.butSeven_Click);
            this.butFour.Location = new Point(8, 0x30);
            this.butFour.Name = "butFour";
            this.butFour.Size = new Size(0x20, 0x20);
            this.butFour.TabIndex = 0x44;
            this.butFour.Text = "4";
            this.butFour.Click += new EventHandler(this.butFour_Click);
            this.butOne.Location = new Point(8, 8);
            this.butOne.Name = "butOne";
            this.butOne.Size = new Size(0x20, 0x20);
            this.butOne.TabIndex = 0x43;
            this.butOne.Text = "1";
            this.butOne.Click += new EventHandler(this.butOne_Click);
            base.Controls.Add(this.butHash);
            base.Controls.Add(this.butNine);
            base.Controls.Add(this.butSix);
            base.Controls.Add(this.butThree);
            base.Controls.Add(this.butZero);
            base.Controls.Add(this.butEight);
            base.Controls.Add(this.butFive);
            base.Controls.Add(this.butTwo);
            base.Controls.Add(this.butStar);
            base.Controls.Add(this.butSeven);
            base.Controls.Add(this.butFour);
            base.Controls.Add(this.butOne);
            base.Name = "KeyPad";
            base.Size = new Size(0x80, 0xa8);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Every click handler follows this pattern: the null check skips notification when nothing
        /// is subscribed. Subscribers run before the sound starts, and the sound plays whether or
        /// not anyone is subscribed.
        /// </summary>
        private void butOne_Click(object sender, EventArgs e)
        {
            if (this.keyPressed != null)
            {
                this.keyPressed('1');
            }
            WAVSounds.Play(Application.StartupPath + @"\Sounds\dtmf-1.wav", WAVSounds.SND_ASYNC | WAVSounds.SND_NOSTOP);
        }

        private void butTwo_Click(object sender, EventArgs e)
        {
            if (this.keyPressed != null)
            {
                this.keyPressed('2');
            }
            WAVSounds.Play(Application.StartupPath + @"\Sounds\dtmf-2.wav", WAVSounds.SND_ASYNC | WAVSounds.SND_NOSTOP);
        }

        private void butThree_Click(object sender, EventArgs e)
        {
            if (this.keyPressed != null)
            {
                this.keyPressed('3');
            }
            WAVSounds.Play(Application.StartupPath + @"\Sounds\dtmf-3.wav", WAVSounds.SND_ASYNC | WAVSounds.SND_NOSTOP);
        }

        private void butFour_Click(object sender, EventArgs e)
        {
            if (this.keyPressed != null)
            {
                this.keyPressed('4');
            }
            WAVSounds.Play(Application.StartupPath + @"\Sounds\dtmf-4.wav", WAVSounds.SND_ASYNC | WAVSounds.SND_NOSTOP);
        }

        private void butFive_Click(object sender, EventArgs e)
        {
            if (this.keyPressed != null)
            {
                this.keyPressed('5');
            }
            WAVSounds.Play(Application.StartupPath + @"\Sounds\dtmf-5.wav", WAVSounds.SND_ASYNC | WAVSounds.SND_NOSTOP);
        }

        private void butSix_Click(object sender, EventArgs e)
        {
            if (this.keyPressed != null)
            {
                this.keyPressed('6');
            }
            WAVSounds.Play(Application.StartupPath + @"\Sounds\dtmf-6.wav", WAVSounds.SND_ASYNC | WAVSounds.SND_NOSTOP);
        }

        private void butSeven_Click(object sender, EventArgs e)
        {
            if (this.keyPressed != null)
            {
                this.keyPressed('7');
            }
            WAVSounds.Play(Application.StartupPath + @"\Sounds\dtmf-7.wav", WAVSounds.SND_ASYNC | WAVSounds.SND_NOSTOP);
        }

        private void butEight_Click(object sender, EventArgs e)
        {
            if (this.keyPressed != null)
            {
                this.keyPressed('8');
            }
            WAVSounds.Play(Application.StartupPath + @"\Sounds\dtmf-8.wav", WAVSounds.SND_ASYNC | WAVSounds.SND_NOSTOP);
        }

        private void butNine_Click(object sender, EventArgs e)
        {
            if (this.keyPressed != null)
            {
                this.keyPressed('9');
            }
            WAVSounds.Play(Application.StartupPath + @"\Sounds\dtmf-9.wav", WAVSounds.SND_ASYNC | WAVSounds.SND_NOSTOP);
        }

        private void butStar_Click(object sender, EventArgs e)
        {
            if (this.keyPressed != null)
            {
                this.keyPressed('*');
            }
            // The star key's sound file is named with a word rather than the '*' character.
            WAVSounds.Play(Application.StartupPath + @"\Sounds\dtmf-star.wav", WAVSounds.SND_ASYNC | WAVSounds.SND_NOSTOP);
        }

        private void butZero_Click(object sender, EventArgs e)
        {
            if (this.keyPressed != null)
            {
                this.keyPressed('0');
            }
            WAVSounds.Play(Application.StartupPath + @"\Sounds\dtmf-0.wav", WAVSounds.SND_ASYNC | WAVSounds.SND_NOSTOP);
        }

        private void butHash_Click(object sender, EventArgs e)
        {
            if (this.keyPressed != null)
            {
                this.keyPressed('#');
            }
            // The hash key's sound file is named "pound" rather than with the '#' character.
            WAVSounds.Play(Application.StartupPath + @"\Sounds\dtmf-pound.wav", WAVSounds.SND_ASYNC | WAVSounds.SND_NOSTOP);
        }
	}
}
