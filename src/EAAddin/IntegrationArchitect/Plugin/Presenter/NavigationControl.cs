/*
 * Small focusable arrow control that turns arrow and page keys into Prev and Next events for
 * stepping through slides. Focus changes swap its background between an active and a deactivated
 * image. A key press shows a green arrow, and a one-shot 300 ms timer then puts the focus image
 * back.
 */
using System;
using System.Windows.Forms;
using SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter.Properties;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter
{
    public class NavigationControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private bool active = false;
        public event EventHandler Next;
        public event EventHandler Prev;
        private Timer timer = new Timer();

        public NavigationControl()
        {
            timer.Interval = 300;
            timer.Tick += new EventHandler(timer_Tick);
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The timer is created as a field rather than added to components, so it has to be
            // disposed separately here.
            if (disposing)
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.BackgroundImage = global::SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter.Properties.Resources.left_right_deactivate;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DoubleBuffered = true;
            this.Name = "NavigationControl";
            this.Size = new System.Drawing.Size(34, 23);
            this.ResumeLayout(false);

        }

        void timer_Tick(object sender, EventArgs e)
        {
            UpdateImage();
            timer.Stop();
        }

        private void UpdateImage()
        {
            if (active)
            {
                BackgroundImage = Resources.left_right;
            }
            else
            {
                BackgroundImage = Resources.left_right_deactivate;
            }
            Refresh();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            active = false;
            UpdateImage();
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            active = true;
            UpdateImage();
        }

        /// <summary>
        /// Every dialog key goes to Navigate and true is returned, so the key counts as handled and
        /// base processing such as focus moves does not run for it.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            Navigate(keyData);
            return true;
        }

        private void Navigate(Keys key)
        {
            // Keys.Next and Keys.Prior are Page Down and Page Up, so Left, Down and Page Down
            // raise Prev, while Right, Up and Page Up raise Next; other keys raise nothing but
            // still restart the timer.
            if (key.Equals(Keys.Left) || key.Equals(Keys.Down) || key.Equals(Keys.Next))
            {
                BackgroundImage = Resources.arrow_left_green;
                Refresh();
                if (!object.Equals(Prev, null))
                {
                    Prev(this, EventArgs.Empty);
                }
            }
            else if (key.Equals(Keys.Right) || key.Equals(Keys.Up) || key.Equals(Keys.Prior))
            {
                BackgroundImage = Resources.arrow_right_green;
                Refresh();
                if (!object.Equals(Next, null))
                {
                    Next(this, EventArgs.Empty);
                }
            }
            // Stopping before starting restarts the 300 ms countdown, so quick repeated presses
            // keep the green arrow visible until the last one has settled.
            timer.Stop();
            timer.Start();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
        }
        
    }
}
