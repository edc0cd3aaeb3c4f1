using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Dbasic.EnhancedControls
{
    public interface IEnhancedControl
    {
        void AddRunTimeEvent(string eventName, string subName);
    }

    /// <summary>
    /// The program's window: a 240x320 client area whose background is the bitmap that graphics
    /// draws on.
    /// </summary>
    public class CEnhancedForm : Form
    {
        private b4p b4p;
        public string name;
        public Graphics graphics;

        public CEnhancedForm(b4p b4p)
        {
            this.b4p = b4p;
            ClientSize = new Size(240, 320);
            BackgroundImage = new Bitmap(240, 320);
            graphics = Graphics.FromImage(BackgroundImage);
        }
        public void AddEvents()
        {
            b4p.CEnhancedObject.AddEvents(this, name);
        }
        /// <summary>
        /// The first form shown is the main form; the b4p constructor runs the shown form.
        /// </summary>
        public void show()
        {
            b4p.shownForm = this;
            if (b4p.mainForm == null)
                b4p.mainForm = this;
        }
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (this != b4p.mainForm)
                return;
            // Mono's message loop ends only on a quit sent to its context's main form while that
            // form lives, and a DoEvents after the close (ShowError's No) takes the one sent now.
            // So the form leaves the loop's context, and the quit is sent once the loop is idle
            // again, which it never is inside DoEvents.
            Type thread = typeof(Application).GetNestedType("MWFThread", BindingFlags.NonPublic);
            if (thread != null)
            {
                object current = thread.GetProperty("Current", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null, null);
                ((ApplicationContext)thread.GetProperty("Context", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(current, null)).MainForm = null;
                EventHandler quit = null;
                quit = delegate { Application.Idle -= quit; Application.ExitThread(); };
                Application.Idle += quit;
            }
            b4p.CloseProgram();
        }
    }

    public class CEnhancedNumUpDown : NumericUpDown
    {
        private b4p b4p;
        public string name;

        public CEnhancedNumUpDown(b4p b4p)
        {
            this.b4p = b4p;
        }
        public void AddEvents()
        {
            b4p.CEnhancedObject.AddEvents(this, name);
        }
    }

    public class CEnhancedLabel : Label
    {
        public string name;

        public CEnhancedLabel(b4p b4p)
        {
        }
        public bool MyEnabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }
        /// <summary>
        /// True lets the parent show through the label's background.
        /// </summary>
        public bool Transparent
        {
            set { if (value) BackColor = Color.Transparent; }
        }
    }

    public class CEnhancedListBox : ListBox
    {
        private b4p b4p;
        public string name;
        /// <summary>
        /// While false, a change of selection raises no sub.
        /// </summary>
        public bool selectionEvent = true;

        public CEnhancedListBox(b4p b4p)
        {
            this.b4p = b4p;
        }
        public void AddEvents()
        {
            b4p.CEnhancedObject.AddEvents(this, name);
        }
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (selectionEvent)
                base.OnSelectedIndexChanged(e);
        }
    }

    public class CEnhancedButton : Button
    {
        private b4p b4p;
        public string name;

        public CEnhancedButton(b4p b4p)
        {
            this.b4p = b4p;
        }
        public void AddEvents()
        {
            b4p.CEnhancedObject.AddEvents(this, name);
        }
    }

    public class CEnhancedImage : PictureBox
    {
        private b4p b4p;
        public string name;

        public CEnhancedImage(b4p b4p)
        {
            this.b4p = b4p;
        }
        public void AddEvents()
        {
            b4p.CEnhancedObject.AddEvents(this, name);
        }
        public Bitmap MyBitmap
        {
            get { return (Bitmap)Image; }
            set { Image = value; }
        }
        /// <summary>
        /// "cCenterImage" centres the image in the box.
        /// </summary>
        public string MyImageMode
        {
            set { if (value == "cCenterImage") SizeMode = PictureBoxSizeMode.CenterImage; }
        }
    }

    /// <summary>
    /// A button that shows MyBitmap with its Text drawn over it.
    /// </summary>
    public class CEnhancedImageButton : CEnhancedButton
    {
        /// <summary>
        /// Only "cCenterImage" is used, and a Button centres its image already.
        /// </summary>
        public string imageMode;

        public CEnhancedImageButton(b4p b4p) : base(b4p)
        {
        }
        public Bitmap MyBitmap
        {
            get { return (Bitmap)Image; }
            set { Image = value; }
        }
        /// <summary>
        /// True lets the parent show through the button's background.
        /// </summary>
        public bool Transparent
        {
            set { if (value) BackColor = Color.Transparent; }
        }
    }

    public class CEnhancedPanel : Panel
    {
        private b4p b4p;
        public string name;

        public CEnhancedPanel(b4p b4p)
        {
            this.b4p = b4p;
        }
        public void AddEvents()
        {
            b4p.CEnhancedObject.AddEvents(this, name);
        }
    }
}
