/*
 * Framed thumbnail for one slide: a GroupBox whose zoomed, fill-docked picture box shows the
 * slide's image, with a caption forced to start with "Slide ". Clicks on the picture are re-raised
 * as the group box's own Click, and selection is shown through the back colour. Each resize
 * reshapes the control to the aspect ratio of the screen that holds the process's main window.
 */
using System;
using System.Windows.Forms;
using SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter.Data;
using System.Diagnostics;
using System.Drawing;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter
{
    public class SlideControl : GroupBox
    {
        private System.ComponentModel.IContainer components = null;

        private PictureBox slideImage = new PictureBox();

        private Slide slide = new Slide();

        private string prefix = "Slide ";

        /// <summary>
        /// Set while this control changes its own Width or Height, because that raises Resize again
        /// and would otherwise recurse.
        /// </summary>
        private bool selfResize = false;

        public SlideControl()
        {
            InitializeComponent();
            this.slideImage.Click += new EventHandler(slideImage_Click);
            this.Resize += new EventHandler(SlideControl_Resize);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "SlideControl";
            this.Size = new System.Drawing.Size(329, 266);
            this.ResumeLayout(false);
            this.BackColor = Color.White;
            this.slideImage.Dock = DockStyle.Fill;
            this.slideImage.SizeMode = PictureBoxSizeMode.Zoom;
            Controls.Add(this.slideImage);
        }

        /// <summary>
        /// The picture box fills the whole group box and receives the clicks, so forwarding them is
        /// what lets Click listeners see a slide being clicked.
        /// </summary>
        private void slideImage_Click(object sender, EventArgs e)
        {
            OnClick(e);
        }

        public Slide Slide
        {
            get
            {
                return this.slide;
            }
            set
            {
                this.slide = value;
                // A null slide is stored, but the previous image stays on screen.
                if (!object.Equals(slide, null))
                {
                    this.slideImage.Image = slide.Pic;
                }
            }
        }

        public new string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Example: "3" becomes "Slide 3", while "Slide 3" is kept as it is, so the prefix
                // is never doubled.
                if (value.StartsWith(prefix))
                {
                    base.Text = value;
                }
                else
                {
                    base.Text = prefix + value;
                }

            }
        }

        public bool IsSelected
        {
            get
            {
                // Selection lives only in the back colour, so any code that sets BackColor to
                // LightBlue also makes this read as selected.
                return this.BackColor.Equals(Color.LightBlue);
            }
            set
            {
                if (value)
                {
                    this.BackColor = Color.LightBlue;
                }
                else
                {
                    this.BackColor = Color.White;
                }
            }
        }

        private void SlideControl_Resize(object sender, EventArgs e)
        {
            try
            {
                //prevent looping cause by resizing the control
                if (!selfResize)
                {
                    Screen screen;
                    using (Process process = Process.GetCurrentProcess())
                    {
                        screen = Screen.FromHandle(process.MainWindowHandle);
                    }
                    // Example: a 1920 by 1040 working area gives a ratio of about 1.846, so a
                    // left-docked control 200 high becomes 369 wide; a working area of zero width
                    // gives 0 and skips the block.
                    double ratio = (double)screen.WorkingArea.Width / screen.WorkingArea.Height;
                    if (ratio > 0)
                    {
                        selfResize = true;
                        //try to keep the true ratio of the screen...
                        //it is maximized and this ratio is correct
                        if (Dock.Equals(DockStyle.Left))
                        {
                            Width = Convert.ToInt32(Height * ratio);
                        }
                        else
                        {
                            Height = Convert.ToInt32(Width / ratio);
                        }
                        selfResize = false;
                    }
                }
            }
            catch
            {
            }
        }
    }
}
