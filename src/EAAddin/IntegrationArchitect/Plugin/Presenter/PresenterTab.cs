/*
 * Hosts a COM-visible Windows Forms control that Enterprise Architect loads by its ProgID, as a
 * dockable window or as a tab, to record diagram states into slides and replay them as a
 * presentation. Init must run first: it stores the host, builds the DiagramManager over the
 * repository and wires its events. The polling timer starts in the constructor, but until Init
 * sets a host each tick does nothing. Every 80 ms the timer reads the repository's current diagram
 * into the manager and syncs the scale slider with it. The mode field (None, Recording, Playing)
 * gates the toolbar through UpdateButtons, and presentations are saved to and loaded from XML
 * files stamped with the project GUID.
 */
using SELDAZO.AMUSE.Simulation.Visualization.Style;
using SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter.Data;
using SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter.UI;
using SELDAZO.EAAddin.IntegratorInterface;
using LL.UserInfo;
using LL.XML;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EA;
using System.Drawing.Drawing2D;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter
{
    /// <summary>
    /// Implemented to fulfill platform tab functionality.
    /// </summary>
    [ProgId(progID)]
    [ComDefaultInterface(typeof(IPresenterTab))]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("7d5fef21-f659-496f-ad34-b53f9e7ef925")]
    [ComVisible(true)]
    public class PresenterTab : UserControl, IPresenterTab
    {
        /// <summary>
        /// Used both as the COM ProgId attribute of this class and as the identifier passed to
        /// AddWindow and AddTab, which is how EA knows which class to instantiate for the window or
        /// tab.
        /// </summary>
        private const string progID = "EAControl.LL.EAAddin.IntegrationArchitect.Plugin.Presenter.PresenterTab";
        /// <summary>
        /// Null until Init runs. ReadDiagram checks it, so polling before Init does nothing, but
        /// the button handlers use it without a check.
        /// </summary>
        private IIntegrationArchitectPluginHost host = null;
        /// <summary>
        /// Session state read by UpdateButtons and ReadDiagram; it is assigned only in
        /// tsRecord_Click, tsbPlay_Click and tsStop_Click.
        /// </summary>
        private RunningModes mode = RunningModes.None;
        /// <summary>
        /// Created in Init over the host repository and null before that; it tracks the current
        /// diagram and its styles for a session.
        /// </summary>
        private DiagramManager manager = null;
        /// <summary>
        /// Not added to components, so Dispose releases it separately.
        /// </summary>
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        private IContainer components = null;
        private ToolStrip tsFile;
        private SlideList slideList1;
        private GroupBox groupBox1;
        private TrackBar tBScale;
        private System.Windows.Forms.Label labScale;
        private ToolStripButton tsOpenPresentation;
        private ToolStripButton tsSavePresentation;
        private ToolStripButton tsNewPresentation;
        private ToolStrip tsStyle;
        private ToolStripContainer toolStripContainer1;
        private ToolStripButton tsRecord;
        private ToolStripButton tsStopRecord;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tsResetDiagram;
        private ToolStrip tsSlides;
        private ToolStripButton tsbNewSlide;
        private ToolStripButton tsbRemoveSlide;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsApplyData;
        private ToolStrip tsNavigation;
        private ToolStripNavigationControl tscNavigation;
        private ToolStripButton tsbPlay;

        /// <summary>
        /// Plugin's tab constructor.
        /// </summary>
        public PresenterTab()
        {
            InitializeComponent();

            // Replaces the designer's toolbar positions so the four strips sit side by side in the
            // top row, at x = 6, 119, 233 and 367.
            tsFile.Location = new Point(6, 0);
            tsStyle.Location = new Point(119, 0);
            tsSlides.Location = new Point(233, 0);
            tsNavigation.Location = new Point(367, 0);

            timer.Interval = 80;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();

            // With mode None and no slides, this disables record, play, stop, reset, the three
            // slide buttons and the slide list; only the file buttons stay usable.
            UpdateButtons();
        }

        private void manager_CurrentDiagramChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            // The mode comparisons rely on the enum order None < Recording < Playing; recording
            // and playing both enable slide editing.
            tsResetDiagram.Enabled = mode > RunningModes.None;
            // Record and Play need an idle mode and at least one slide, which is why the new and
            // open presentation handlers call this method after filling the list.
            tsRecord.Enabled = ((mode <= RunningModes.None) && (slideList1.Controls.Count > 0));
            tsbPlay.Enabled = ((mode <= RunningModes.None) && (slideList1.Controls.Count > 0));

            tsStopRecord.Enabled = (mode > RunningModes.None);

            // Applying, adding and removing slides are allowed only inside a session, in either
            // Recording or Playing.
            tsApplyData.Enabled = mode >= RunningModes.Recording;
            tsbNewSlide.Enabled = mode >= RunningModes.Recording;
            tsbRemoveSlide.Enabled = mode >= RunningModes.Recording;

            // While idle the slide list is disabled, so the user cannot select a slide and apply
            // it to a diagram outside a session.
            slideList1.Enabled = mode > RunningModes.None;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer is stopped around the read so a slow repository call cannot overlap
                // the next tick.
                timer.Stop();
                // Invoke runs ReadDiagram synchronously on the control's UI thread, so the timer
                // is restarted only after the read has finished.
                this.Invoke(new MethodInvoker(ReadDiagram));
                timer.Start();
            }
            catch
            {
                // Exceptions from the tick are discarded so the polling never shows an error
                // dialog to the user, and the polling goes on.
                timer.Start();
            }
        }

        /// <summary>
        /// Wired to the Apply slide style button. Pending EA changes of the current diagram are
        /// saved first, then the slide returned by manager.RecordSlide is handed to the slide list
        /// through AddData.
        /// </summary>
        private void RecordSlide_Click(object sender, EventArgs e)
        {
            try
            {
                manager.SaveEAChangesOfCurrent();
                slideList1.AddData(manager.RecordSlide());
            }
            catch (Exception ex)
            {
                // As in the other button handlers, a failure is shown through Messages.ErrorMemo
                // and does not propagate into EA.
                Messages.ErrorMemo(ex);
            }
        }
        /// <summary>
        /// To press the record button of the Presenter
        /// </summary>
        private void tsRecord_Click(object sender, EventArgs e)
        {
            try
            {
                // Polling is restarted here because tsStop_Click stops it, so the current diagram
                // is tracked again while recording.
                timer.Start();
                mode = RunningModes.Recording;
                UpdateButtons();
            }
            catch (Exception ex)
            {
                Messages.ErrorMemo(ex);
            }
        }
        /// <summary>
        /// To stop the record of the Presenter.
        /// This reset the adjustments that have been made during the recording.
        /// </summary>
        private void tsStop_Click(object sender, EventArgs e)
        {
            try
            {
                // Order: stop polling, restore every diagram touched in the session, drop the
                // styles, then return to None. After this the timer stays stopped until Record or
                // Play starts it again.
                timer.Stop();
                manager.ResetAllDiagrams();
                manager.ClearStyles();
                mode = RunningModes.None;
                UpdateButtons();
            }
            catch (Exception ex)
            {
                Messages.ErrorMemo(ex);
            }
        }
        /// <summary>
        /// Adjust the diagram to the initial diagram.
        /// </summary>
        private void tsResetDiagram_Click(object sender, EventArgs e)
        {
            try
            {
                // The button is enabled only in a session, and in a session ReadDiagram creates
                // the current diagram's styles if they are missing.
                manager.Current.Styles.ResetAll(host.Repository, true);
            }
            catch (Exception ex)
            {
                Messages.ErrorMemo(ex);
            }
        }
        /// <summary>
        /// Create a new presentation with a single empty slide.
        /// </summary>
        private void tsNewPresentation_Click(object sender, EventArgs e)
        {
            try
            {
                // Replaces all slides with one empty slide, which is enough for the following
                // UpdateButtons to enable Record and Play.
                slideList1.Controls.Clear();
                slideList1.AddSlide();
                UpdateButtons();
            }
            catch (Exception ex)
            {
                Messages.ErrorMemo(ex);
            }
        }
        /// <summary>
        /// Save the presentation into a xml file to provide usage at another computer.
        /// </summary>
        private void tsSavePresentation_Click(object sender, EventArgs e)
        {
            try
            {
                // The presentation is stamped with the open project's GUID so that
                // tsOpenPresentation_Click can refuse files made for another project.
                Presentation presentation = new Presentation(host.Repository.ProjectGUID);
                SlideControl slideCtr;

                // Controls are read from last to first; any control that is not a SlideControl, or
                // whose Slide is null, is skipped and not saved.
                for (int i = slideList1.Controls.Count - 1; i >= 0; i--)
                {
                    slideCtr = slideList1.Controls[i] as SlideControl;
                    if (!object.Equals(slideCtr, null) && (!object.Equals(slideCtr.Slide, null)))
                    {
                        presentation.Slides.Add(slideCtr.Slide);
                    }
                }
                // The presentation is built before the dialog is shown; if the user cancels,
                // nothing is written.
                SaveFileDialog sFD = new SaveFileDialog();
                sFD.Filter = "*.xml|*.xml";
                sFD.AddExtension = true;

                if (sFD.ShowDialog().Equals(DialogResult.OK))
                {
                    Serializer.SerializeToFile(sFD.FileName, presentation);
                }
            }
            catch (Exception ex)
            {
                Messages.ErrorMemo(ex);
            }
        }
        /// <summary>
        /// Open an existing presentation file and show it as Presentation
        /// </summary>
        private void tsOpenPresentation_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog oFD = new OpenFileDialog();
                oFD.Filter = "*.xml|*.xml";

                if (oFD.ShowDialog().Equals(DialogResult.OK))
                {
                    // A null result is reported as an empty or wrongly formatted file. Any
                    // exception thrown while reading reaches the outer catch.
                    Presentation presentation = Serializer.DeserializeFromFile<Presentation>(oFD.FileName);
                    if (object.Equals(presentation, null))
                    {
                        Messages.ErrorMemo("No EA Presentation data found in File!", "File was Empty or did not have the right format.");
                    }
                    else
                    {
                        // On a GUID mismatch the current slide list is left untouched.
                        if (!presentation.ProjectGuid.Equals(host.Repository.ProjectGUID))
                        {
                            Messages.ErrorMemo("Loaded EA Presentation was not created for this project!", "Another EA project was used to create this presenation.");
                        }
                        else
                        {
                            // Each stored slide first gets a fresh slide control, then its data,
                            // in the order the file lists them.
                            slideList1.Controls.Clear();
                            foreach (Slide slide in presentation.Slides)
                            {
                                slideList1.AddSlide();
                                slideList1.AddData(slide);
                            }
                        }
                    }

                }
                // Runs even when the dialog was cancelled or the file rejected, so the button
                // states follow the slide count.
                UpdateButtons();
            }
            catch (Exception ex)
            {
                Messages.ErrorMemo(ex);
            }

        }


        #region IPlatformTab interface

        /// <summary>
        /// Called by an Architect Platform to initialize the tab. Use to store a reference
        /// to the Platform, set the title of the tab and perform any other set-up and initialization.
        /// </summary>
        /// <param name="host">The Architect Platform.</param>
        public void Init(IIntegrationArchitectPluginHost host)
        {
            // Most handlers dereference host and manager without checks, so this must run before
            // the toolbar is used.
            this.host = host;
            this.host.FileClose += new RepositoryEventHandler(host_FileClose);
            // The manager is bound to the repository available at Init; host_FileClose resets and
            // clears it but does not replace it.
            manager = new DiagramManager(this.host.Repository);
            manager.CurrentDiagramChanged += new EventHandler(manager_CurrentDiagramChanged);
        }

        private void host_FileClose(object sender, RepositoryEventArgs e)
        {
            // Diagrams are reset before the manager is emptied. The mode and the button states are
            // not changed here.
            manager.ResetAllDiagrams();
            manager.Clear();
        }
        /// <summary>
        /// Track the currently selected diagram and synchronize the scale control with it.
        /// </summary>
        private void ReadDiagram()
        {
            try
            {
                if (host != null)
                {
                    // This runs on every tick, so SetCurrent also receives null when EA has no
                    // diagram open; the null check comes later.
                    Diagram diagram = host.Repository.GetCurrentDiagram();
                    manager.SetCurrent(diagram);
                    // Styles are created only during a session, and only if the current diagram
                    // has none yet.
                    if ((mode > RunningModes.None) && (object.Equals(manager.Current.Styles, null)))
                    {
                        manager.Current.Styles = new DiagramStyles(diagram);
                    }
                    if (!object.Equals(diagram, null))
                    {
                        // Compared after SetCurrent; the slider is moved only when the ids differ.
                        if (!manager.CurrentId.Equals(diagram.DiagramID))
                        {
                            // Each slider step is 10 percentage points, so a scale of 150 gives
                            // (150 - 100) / 10 = 5. Integer division turns 125 into 2, which shows
                            // as 120%. The slider range -9 to 15 covers 10% to 250%; a value
                            // outside it makes the TrackBar setter throw, and the empty catch
                            // below swallows that.
                            tBScale.Value = (diagram.Scale - 100) / 10;
                            // Called directly because ValueChanged fires only when the value
                            // changes. This updates the label and the diagram even when the scale
                            // maps to the current slider position.
                            tBScale_ValueChanged(tBScale, EventArgs.Empty);
                        }
                    }
                }
            }
            catch
            {  }
        }
        /// <summary>
        /// Adjust the scale of the current active diagram.
        /// </summary>
        private void tBScale_ValueChanged(object sender, EventArgs e)
        {
            if (!object.Equals(manager.Current, null))
            {
                // Each slider step is 10 percentage points, so -3 gives 70% and 4 gives 140%.
                int actScale = 100 + (tBScale.Value * 10);
                labScale.Text = string.Format("{0}%", actScale);
                // This writes through the current diagram's Styles, which exist only in a session;
                // outside one the diagram keeps its scale.
                if (!object.Equals(manager.Current.Styles, null))
                {
                    manager.Current.Styles.Diagram.Scale = actScale;
                    // Each slider step is saved to EA straight away, not batched.
                    manager.SaveEAChangesOfCurrent();
                }
            }
        }
        /// <summary>
        /// Not all buttons can be pressed at the same time.
        /// This makes sure that only needed buttons are enabled.
        /// </summary>
        private void tsRecord_EnabledChanged(object sender, EventArgs e)
        {
            tsStopRecord.Enabled = !tsRecord.Enabled;
            tsApplyData.Enabled = tsStopRecord.Enabled;
        }
        /// <summary>
        /// Add a new slide to the presentation
        /// </summary>
        private void tsbNewSlide_Click(object sender, EventArgs e)
        {
            try
            {
                slideList1.AddSlide();
            }
            catch (Exception ex)
            {
                Messages.ErrorMemo(ex);
            }
        }
        /// <summary>
        /// Remove a selected slide from the presentation
        /// </summary>
        private void tsRemoveSlide_Click(object sender, EventArgs e)
        {
            try
            {
                slideList1.RemoveSelectedSlide();
            }
            catch (Exception ex)
            {
                Messages.ErrorMemo(ex);
            }
        }
        /// <summary>
        /// Show the diagram snapshot which have been recorded.
        /// </summary>
        private void slideList1_SelectionChanged(object sender, EventArgs e)
        {
            // Only slides with a recorded diagram id greater than 0 are applied; selecting any
            // other slide leaves EA unchanged.
            if (!object.Equals(slideList1.SelectedSlide, null) && (slideList1.SelectedSlide.DiagramId > 0))
            {
                manager.ApplySlide(slideList1.SelectedSlide);
            }
        }

        private void tscNavigation_Prev(object sender, EventArgs e)
        {
            slideList1.SelectNext(false);
            // The navigation control is reselected after each step so it keeps the focus rather
            // than the slide list.
            tscNavigation.Select();
            tscNavigation.Focus();
        }

        private void tscNavigation_Next(object sender, EventArgs e)
        {
            slideList1.SelectNext(true);
            tscNavigation.Select();
            tscNavigation.Focus();
        }

        private void tsbPlay_Click(object sender, EventArgs e)
        {
            // Playing also restarts polling. The first slide is selected only after UpdateButtons
            // has enabled the slide list.
            timer.Start();
            mode = RunningModes.Playing;
            UpdateButtons();
            slideList1.SelectFirst();
        }

        #endregion

        #region protected

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both the designer components and the separately created timer are released only when
            // disposing is true.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Public

        /// <summary>
        /// Identifier string for the addin.
        /// </summary>
        public string ProgID { get { return PresenterTab.progID; } }

        /// <summary>
        /// Backs Title. ShowDiagram looks up the tab in EA by this value, and CreateDiagram sets it
        /// to the same title it passes to AddTab.
        /// </summary>
        private string title;
        /// <summary>
        /// Gets or sets the title of the dockable window.
        /// </summary>
        public string Title { get { return title; } set { title = value; } }

        /// <summary>
        /// Create a dockable window with the specified title.
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="title"></param>
        /// <returns></returns>
        public static IPresenterTab CreateDockableWindow(EA.Repository repository, string title)
        {
            if (!object.Equals(repository, null))
            {
                // EA creates the control from the ProgID. A result that cannot be cast to
                // IPresenterTab is reported as an ApplicationException naming the title and
                // ProgID.
                object window = repository.AddWindow(title, PresenterTab.progID);

                IPresenterTab control = window as IPresenterTab;

                if (object.Equals(control, null))
                    throw new ApplicationException(String.Format("Enterprise Architect could not load addin dockable window '{0}' ({1}).", title, PresenterTab.progID));

                control.Title = title;
                return control;
            }
            else
                throw new ApplicationException("No Enterprise Architect repository provided.");
        }

        /// <summary>
        /// This is the special creating method for a diagram window for this Presenter
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="title"></param>
        /// <returns></returns>
        public static IPresenterTab CreateDiagram(EA.Repository repository, string title)
        {
            if (!object.Equals(repository, null))
            {
                // Same steps as CreateDockableWindow, but EA opens the control as a tab through
                // AddTab instead of as a docked window.
                object window = repository.AddTab(title, PresenterTab.progID);

                IPresenterTab control = window as IPresenterTab;

                if (object.Equals(control, null))
                    throw new ApplicationException(String.Format("Enterprise Architect could not load addin diagram '{0}' ({1}).", title, PresenterTab.progID));

                // Stored so ShowDiagram can later query IsTabOpen with the same name.
                control.Title = title;
                return control;
            }
            else
                throw new ApplicationException("No Enterprise Architect repository provided.");
        }

        /// <summary>
        /// Activate the presenter diagram.
        /// </summary>
        public void ShowDiagram(EA.Repository repository)
        {
            if (!object.Equals(repository, null))
            {
                // Only a tab that exists but is not on top is activated; a tab that is already on
                // top is left as it is.
                switch ((EA.GetTabStateType)repository.IsTabOpen(title))
                {
                    case EA.GetTabStateType.gtr_NotFound: throw new System.ApplicationException("No diagram found with the provided name.");
                    case EA.GetTabStateType.gtr_FoundNotOpenTop: repository.ActivateTab(title); break;
                    case EA.GetTabStateType.gtr_FoundOpenTop: break;
                    default: throw new System.ApplicationException("Unknown diagram state returned by Enterprise Architect.");
                }
            }
            else
                throw new ApplicationException("No Enterprise Architect repository provided.");
        }

        /// <summary>
        /// Checks to see if the diagram is visible
        /// </summary>
        public static void CheckDiagramState(EA.Repository repository, string title)
        {
            if (!object.Equals(repository, null))
            {
                // Only reports the tab state in a message box and never activates the tab. It
                // throws for a null repository or an unlisted state.
                switch ((EA.GetTabStateType)repository.IsTabOpen(title))
                {
                    case EA.GetTabStateType.gtr_NotFound: MessageBox.Show("Diagram not Visible"); break;
                    case EA.GetTabStateType.gtr_FoundNotOpenTop: MessageBox.Show("Diagram opened but not top-most"); break;
                    case EA.GetTabStateType.gtr_FoundOpenTop: MessageBox.Show("Diagram Visible"); break;
                    default: throw new System.ApplicationException("Unknown diagram state returned by Enterprise Architect.");
                }
            }
            else
                throw new ApplicationException("No Enterprise Architect repository provided.");
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer layout. The slider runs from -9 to 15, the Apply slide style button is wired to
        /// RecordSlide_Click and the Stop button to tsStop_Click. The toolbar locations set here
        /// are replaced in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PresenterTab));
            tsFile = new ToolStrip();
            tsNewPresentation = new ToolStripButton();
            tsOpenPresentation = new ToolStripButton();
            tsSavePresentation = new ToolStripButton();
            groupBox1 = new GroupBox();
            tBScale = new TrackBar();
            labScale = new System.Windows.Forms.Label();
            tsStyle = new ToolStrip();
            tsRecord = new ToolStripButton();
            tsStopRecord = new ToolStripButton();
            toolStripSeparator3 = new ToolStripSeparator();
            tsResetDiagram = new ToolStripButton();
            tsbPlay = new ToolStripButton();
            toolStripContainer1 = new ToolStripContainer();
            slideList1 = new SlideList();
            tsNavigation = new ToolStrip();
            tscNavigation = new ToolStripNavigationControl();
            tsSlides = new ToolStrip();
            tsbNewSlide = new ToolStripButton();
            tsbRemoveSlide = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            tsApplyData = new ToolStripButton();
            tsFile.SuspendLayout();
            groupBox1.SuspendLayout();
            ((ISupportInitialize)(tBScale)).BeginInit();
            tsStyle.SuspendLayout();
            toolStripContainer1.ContentPanel.SuspendLayout();
            toolStripContainer1.TopToolStripPanel.SuspendLayout();
            toolStripContainer1.SuspendLayout();
            tsNavigation.SuspendLayout();
            tsSlides.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsFile
            // 
            tsFile.Dock = DockStyle.None;
            tsFile.ImageScalingSize = new Size(24, 24);
            tsFile.Items.AddRange(new ToolStripItem[] {
                tsNewPresentation,
                tsOpenPresentation,
                tsSavePresentation});
            tsFile.Location = new Point(3, 62);
            tsFile.Name = "tsFile";
            tsFile.Size = new Size(96, 31);
            tsFile.TabIndex = 0;
            tsFile.Text = "toolStrip1";
            // 
            // tsNewPresentation
            // 
            tsNewPresentation.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsNewPresentation.Image = Properties.Resources.document_new;
            tsNewPresentation.ImageTransparentColor = Color.Magenta;
            tsNewPresentation.Name = "tsNewPresentation";
            tsNewPresentation.Size = new Size(28, 28);
            tsNewPresentation.Text = "New Presentation";
            tsNewPresentation.Click += new EventHandler(tsNewPresentation_Click);
            // 
            // tsOpenPresentation
            // 
            tsOpenPresentation.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsOpenPresentation.Image = Properties.Resources.folder_document;
            tsOpenPresentation.ImageTransparentColor = Color.Magenta;
            tsOpenPresentation.Name = "tsOpenPresentation";
            tsOpenPresentation.Size = new Size(28, 28);
            tsOpenPresentation.Text = "Open Presentation";
            tsOpenPresentation.Click += new EventHandler(tsOpenPresentation_Click);
            // 
            // tsSavePresentation
            // 
            tsSavePresentation.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsSavePresentation.Image = Properties.Resources.disk_blue;
            tsSavePresentation.ImageTransparentColor = Color.Magenta;
            tsSavePresentation.Name = "tsSavePresentation";
            tsSavePresentation.Size = new Size(28, 28);
            tsSavePresentation.Text = "Save presentation";
            tsSavePresentation.Click += new EventHandler(tsSavePresentation_Click);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(tBScale);
            groupBox1.Controls.Add(labScale);
            groupBox1.Dock = DockStyle.Left;
            groupBox1.Location = new Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(48, 73);
            groupBox1.TabIndex = 2;
            groupBox1.TabStop = false;
            groupBox1.Text = "Scale";
            // 
            // tBScale
            // 
            tBScale.Dock = DockStyle.Fill;
            tBScale.LargeChange = 2;
            tBScale.Location = new Point(3, 29);
            tBScale.Maximum = 15;
            tBScale.Minimum = -9;
            tBScale.Name = "tBScale";
            tBScale.Orientation = Orientation.Vertical;
            tBScale.Size = new Size(42, 41);
            tBScale.TabIndex = 0;
            tBScale.TickStyle = TickStyle.TopLeft;
            tBScale.ValueChanged += new EventHandler(tBScale_ValueChanged);
            // 
            // labScale
            // 
            labScale.Dock = DockStyle.Top;
            labScale.Location = new Point(3, 16);
            labScale.Name = "labScale";
            labScale.Size = new Size(42, 13);
            labScale.TabIndex = 1;
            labScale.Text = "100%";
            labScale.TextAlign = ContentAlignment.TopRight;
            // 
            // tsStyle
            // 
            tsStyle.Dock = DockStyle.None;
            tsStyle.ImageScalingSize = new Size(24, 24);
            tsStyle.Items.AddRange(new ToolStripItem[] {
                tsRecord,
                tsbPlay,
                tsStopRecord,
                toolStripSeparator3,
                tsResetDiagram});
            tsStyle.Location = new Point(99, 62);
            tsStyle.Name = "tsStyle";
            tsStyle.Size = new Size(161, 31);
            tsStyle.TabIndex = 3;
            tsStyle.Text = "toolStrip2";
            // 
            // tsRecord
            // 
            tsRecord.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsRecord.Enabled = false;
            tsRecord.Image = Properties.Resources.nav_plain_red;
            tsRecord.ImageTransparentColor = Color.Magenta;
            tsRecord.Name = "tsRecord";
            tsRecord.Size = new Size(28, 28);
            tsRecord.Text = "Start recording";
            tsRecord.Click += new EventHandler(tsRecord_Click);
            // 
            // tsStopRecord
            // 
            tsStopRecord.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsStopRecord.Enabled = false;
            tsStopRecord.Image = Properties.Resources.media_stop_red;
            tsStopRecord.ImageTransparentColor = Color.Magenta;
            tsStopRecord.Name = "tsStopRecord";
            tsStopRecord.Size = new Size(28, 28);
            tsStopRecord.Text = "Stop recording";
            tsStopRecord.Click += new EventHandler(tsStop_Click);
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(6, 31);
            // 
            // tsResetDiagram
            // 
            tsResetDiagram.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsResetDiagram.Enabled = false;
            tsResetDiagram.Image = Properties.Resources.redo;
            tsResetDiagram.ImageTransparentColor = Color.Magenta;
            tsResetDiagram.Name = "tsResetDiagram";
            tsResetDiagram.Size = new Size(28, 28);
            tsResetDiagram.Text = "Reset diagram";
            tsResetDiagram.Click += new EventHandler(tsResetDiagram_Click);
            // 
            // tsbPlay
            // 
            tsbPlay.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbPlay.Enabled = false;
            tsbPlay.Image = Properties.Resources.media_play;
            tsbPlay.ImageTransparentColor = Color.Magenta;
            tsbPlay.Name = "tsbPlay";
            tsbPlay.Size = new Size(28, 28);
            tsbPlay.Text = "Play slideshow";
            tsbPlay.Click += new EventHandler(tsbPlay_Click);
            // 
            // toolStripContainer1
            // 
            toolStripContainer1.ContentPanel.Controls.Add(slideList1);
            toolStripContainer1.ContentPanel.Controls.Add(groupBox1);
            toolStripContainer1.ContentPanel.Size = new Size(800, 73);
            toolStripContainer1.Dock = DockStyle.Fill;
            toolStripContainer1.Location = new Point(0, 0);
            toolStripContainer1.Name = "toolStripContainer1";
            toolStripContainer1.Size = new Size(800, 166);
            toolStripContainer1.TabIndex = 4;
            toolStripContainer1.Text = "toolStripContainer1";
            toolStripContainer1.TopToolStripPanel.Controls.Add(tsNavigation);
            toolStripContainer1.TopToolStripPanel.Controls.Add(tsSlides);
            toolStripContainer1.TopToolStripPanel.Controls.Add(tsFile);
            toolStripContainer1.TopToolStripPanel.Controls.Add(tsStyle);
            // 
            // slideList1
            // 
            slideList1.AllowDrop = true;
            slideList1.AutoScroll = true;
            slideList1.Dock = DockStyle.Fill;
            slideList1.Location = new Point(48, 0);
            slideList1.Name = "slideList1";
            slideList1.Size = new Size(752, 73);
            slideList1.TabIndex = 1;
            slideList1.SelectionChanged += new EventHandler(slideList1_SelectionChanged);
            // 
            // tsNavigation
            // 
            tsNavigation.Dock = DockStyle.None;
            tsNavigation.Items.AddRange(new ToolStripItem[] {
                tscNavigation});
            tsNavigation.Location = new Point(110, 0);
            tsNavigation.Name = "tsNavigation";
            tsNavigation.Size = new Size(40, 31);
            tsNavigation.TabIndex = 5;
            // 
            // tscNavigation
            // 
            tscNavigation.BackColor = SystemColors.ButtonHighlight;
            tscNavigation.BackgroundImage = (System.Drawing.Image)(resources.GetObject("tscNavigation.BackgroundImage"));
            tscNavigation.BackgroundImageLayout = ImageLayout.Center;
            tscNavigation.Name = "tscNavigation";
            tscNavigation.Size = new Size(28, 28);
            tscNavigation.Text = "Slide Navigation";
            tscNavigation.Next += new EventHandler(tscNavigation_Next);
            tscNavigation.Prev += new EventHandler(tscNavigation_Prev);
            // 
            // tsSlides
            // 
            tsSlides.Dock = DockStyle.None;
            tsSlides.ImageScalingSize = new Size(24, 24);
            tsSlides.Items.AddRange(new ToolStripItem[] {
                tsbNewSlide,
                tsbRemoveSlide,
                toolStripSeparator1,
                tsApplyData});
            tsSlides.Location = new Point(48, 31);
            tsSlides.Name = "tsSlides";
            tsSlides.Size = new Size(102, 31);
            tsSlides.TabIndex = 4;
            // 
            // tsbNewSlide
            // 
            tsbNewSlide.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbNewSlide.Enabled = false;
            tsbNewSlide.Image = Properties.Resources.add;
            tsbNewSlide.ImageTransparentColor = Color.Magenta;
            tsbNewSlide.Name = "tsbNewSlide";
            tsbNewSlide.Size = new Size(28, 28);
            tsbNewSlide.Text = "New slide";
            tsbNewSlide.Click += new EventHandler(tsbNewSlide_Click);
            // 
            // tsbRemoveSlide
            // 
            tsbRemoveSlide.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbRemoveSlide.Enabled = false;
            tsbRemoveSlide.Image = Properties.Resources.delete;
            tsbRemoveSlide.ImageTransparentColor = Color.Magenta;
            tsbRemoveSlide.Name = "tsbRemoveSlide";
            tsbRemoveSlide.Size = new Size(28, 28);
            tsbRemoveSlide.Text = "Remove slide";
            tsbRemoveSlide.Click += new EventHandler(tsRemoveSlide_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 31);
            // 
            // tsApplyData
            // 
            tsApplyData.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsApplyData.Enabled = false;
            tsApplyData.Image = Properties.Resources.import1;
            tsApplyData.ImageTransparentColor = Color.Magenta;
            tsApplyData.Name = "tsApplyData";
            tsApplyData.Size = new Size(28, 28);
            tsApplyData.Text = "Apply slide style";
            tsApplyData.Click += new EventHandler(RecordSlide_Click);
            // 
            // PresenterTab
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(toolStripContainer1);
            this.Name = "PresenterTab";
            this.Size = new Size(800, 166);
            tsFile.ResumeLayout(false);
            tsFile.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((ISupportInitialize)(tBScale)).EndInit();
            tsStyle.ResumeLayout(false);
            tsStyle.PerformLayout();
            toolStripContainer1.ContentPanel.ResumeLayout(false);
            toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            toolStripContainer1.TopToolStripPanel.PerformLayout();
            toolStripContainer1.ResumeLayout(false);
            toolStripContainer1.PerformLayout();
            tsNavigation.ResumeLayout(false);
            tsNavigation.PerformLayout();
            tsSlides.ResumeLayout(false);
            tsSlides.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
