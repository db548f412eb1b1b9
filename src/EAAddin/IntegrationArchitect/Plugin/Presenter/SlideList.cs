/*
 * Scrollable strip of SlideControl thumbnails that keeps one slide highlighted and reports each
 * change through SelectionChanged. Slides are docked left when the list is wider than tall and to
 * the top otherwise, and new ones are inserted at child index 0. Every selection path runs through
 * OnSelectionChanged, which moves the highlight and raises the event. Loading clears the children
 * and adds one slide, and removing the last slide adds a fresh one, so a selection normally exists
 * for SelectedSlide and AddData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter.Data;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter
{
    public class SlideList : UserControl
    {
        public event EventHandler SelectionChanged;
        private SlideControl selectedSlideControl = null;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Selects the first Slide in the Slidelist.
        /// </summary>
        public void SelectFirst()
        {
            // check if there is at least one slideControl
            if (Controls.Count > 0)
            {
                // if yes, select the last one
                OnSelectionChanged(Controls[Controls.Count - 1] as SlideControl);
            }
        }

        public Slide SelectedSlide
        {
            get 
            { 
                // Reads the slide of the highlighted control. A selection must exist, which Load
                // sets up by adding the first slide.
                return this.selectedSlideControl.Slide;
            }
        }

        public SlideList()
        {
            InitializeComponent();
        }

        public void AddSlide()
        {
            SlideControl control = new SlideControl();
            // The caption is the child count before the add, so the first slide is "Slide 0", the
            // next "Slide 1", and so on.
            control.Text = Controls.Count.ToString();
            control.Click += new EventHandler(slideControl_Click);
            control.Dock = this.Width > this.Height ? DockStyle.Left : DockStyle.Top;
            Controls.Add(control);
            // Index 0 puts the newest slide at the front of the child order; because WinForms
            // docks from the highest index, it appears last in the strip.
            Controls.SetChildIndex(control, 0);
            OnSelectionChanged(control);
        }

        public void RemoveSelectedSlide()
        {
            Controls.Remove(this.selectedSlideControl);
            this.selectedSlideControl.Dispose();
            if (Controls.Count.Equals(0))
            {
                AddSlide();
            }
            else
            {
                // Selects the highest child index, which is the slide docked first.
                OnSelectionChanged(Controls[Controls.Count - 1] as SlideControl);
            }
        }

        /// <summary>
        /// handles the Selection changing Events
        /// </summary>
        private void slideControl_Click(object sender, EventArgs e)
        {
            SlideControl control = sender as SlideControl;
            // Clicking the slide that is already selected raises no SelectionChanged.
            if (!control.Equals(selectedSlideControl))
            {
                OnSelectionChanged(control);
            }
        }

        // called by the other methods to select another control
        private void OnSelectionChanged(SlideControl newControl)
        {
            // A child that is not a SlideControl arrives here as null from the as cast and leaves
            // the selection unchanged.
            if (!object.Equals(newControl, null))
            {
                if (!object.Equals(selectedSlideControl, null))
                {
                    this.selectedSlideControl.IsSelected = false;
                }
                this.selectedSlideControl = newControl;
                this.selectedSlideControl.IsSelected = true;
                if (!object.Equals(SelectionChanged, null))
                { 
                    SelectionChanged(this, EventArgs.Empty); 
                }
            }
        }


        public void AddData(Slide slide)
        {
            this.selectedSlideControl.Slide = slide;
        }

        private void SlideList_Load(object sender, EventArgs e)
        {
            // Removes whatever the designer placed and starts with one selected slide.
            Controls.Clear();
            AddSlide();
        }

        public void SelectNext(bool forward)
        {
            // Example with three slides and index 0 selected: forward gives -1, which wraps to 2;
            // backward from 2 gives 3, which is held at 2, so only the forward direction wraps.
            int index = Controls.IndexOf(this.selectedSlideControl);
            if (forward)
            {
                index--;
                if (index < 0)
                {
                    index = Controls.Count - 1;
                }
                OnSelectionChanged(Controls[index] as SlideControl);
            }
            else
            {
                index++;
                if (index >= Controls.Count)
                {
                    index = Controls.Count - 1;
                }
                OnSelectionChanged(Controls[index] as SlideControl);
            }
        }

        private void SlideList_Resize(object sender, EventArgs e)
        {
            if (Controls.Count > 0)
            {
                //Decide the dock style of the slides depending of the shape of the UserControl
                if (this.Width > this.Height)
                {
                    // Only the first child is checked, because after each pass all children share
                    // one dock style.
                    if (!Controls[0].Dock.Equals(DockStyle.Left))
                    {
                        foreach (Control control in Controls)
                        {
                            control.Dock = DockStyle.Left;
                        }
                    }
                }
                else
                {
                    if (!Controls[0].Dock.Equals(DockStyle.Top))
                    {
                        foreach (Control control in Controls)
                        {
                            control.Dock = DockStyle.Top;
                        }
                    }
                }
            }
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
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Name = "SlideList";
            this.Size = new System.Drawing.Size(760, 221);
            this.Load += new System.EventHandler(this.SlideList_Load);
            this.Resize += new System.EventHandler(this.SlideList_Resize);
            this.ResumeLayout(false);
        }
    }
}
