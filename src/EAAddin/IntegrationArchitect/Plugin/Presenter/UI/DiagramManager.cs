using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using EA;
using SELDAZO.AMUSE.Simulation.Visualization.Style;
using SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter.Data;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter.UI
{
    /// <summary>
    /// Keeps one DiagramPresenter per diagram id, records slides of the current diagram and shows
    /// recorded slides.
    /// </summary>
    class DiagramManager
    {
        private readonly Repository repository;
        private readonly Dictionary<int, DiagramPresenter> presenters = new Dictionary<int, DiagramPresenter>();
        private DiagramPresenter current = null;
        private Diagram currentDiagram = null;
        private int currentId = 0;

        public event EventHandler CurrentDiagramChanged;

        /// <summary>
        /// The presenter of the current diagram; null when no diagram is open
        /// </summary>
        public DiagramPresenter Current
        {
            get { return this.current; }
        }

        /// <summary>
        /// Id of the diagram whose scale the slider shows: the one SaveEAChangesOfCurrent last stored,
        /// or 0 after a slide is shown, so that the next poll resynchronises the slider
        /// </summary>
        public int CurrentId
        {
            get { return this.currentId; }
        }

        public DiagramManager(Repository repository)
        {
            this.repository = repository;
        }

        /// <summary>
        /// Makes the presenter of the diagram the current one
        /// </summary>
        /// <param name="diagram">The diagram; null when no diagram is open</param>
        public void SetCurrent(Diagram diagram)
        {
            DiagramPresenter presenter = null;
            if (!object.Equals(diagram, null))
            {
                if (!this.presenters.TryGetValue(diagram.DiagramID, out presenter))
                {
                    presenter = new DiagramPresenter(diagram);
                    this.presenters.Add(diagram.DiagramID, presenter);
                }
            }
            this.currentDiagram = diagram;
            if (!object.Equals(presenter, this.current))
            {
                this.current = presenter;
                if (!object.Equals(CurrentDiagramChanged, null))
                {
                    CurrentDiagramChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Stores the pending edits and the scale of the current diagram and reloads it
        /// </summary>
        public void SaveEAChangesOfCurrent()
        {
            Diagram diagram = this.current.Styles.Diagram;
            this.repository.SaveDiagram(diagram.DiagramID);
            diagram.Update();
            this.repository.ReloadDiagram(diagram.DiagramID);
            this.currentId = diagram.DiagramID;
        }

        /// <summary>
        /// Records the changed styles, scale, scroll position and thumbnail of the current diagram
        /// </summary>
        /// <returns>The slide</returns>
        public Slide RecordSlide()
        {
            DiagramStyles styles = this.current.Styles;
            styles.ReReadDiagram(this.repository);
            Slide slide = new Slide();
            slide.DiagramId = styles.Diagram.DiagramID;
            slide.ElementStyles = styles.GetChangedElementStyles();
            slide.ConnectorStyles = styles.GetChangedConnectorStyles();
            slide.Scale = styles.Diagram.Scale;
            slide.Position.Type = ScreenPositionTypes.ScrollPosition;
            slide.Position.Position = this.current.RemoteControl.ReadScrollInfo().Location;
            MemoryStream thumb = this.current.RemoteControl.CaptureSlide();
            if (!object.Equals(thumb, null))
            {
                thumb.Position = 0;
                slide.Pic = Image.FromStream(thumb);
            }
            return slide;
        }

        /// <summary>
        /// Opens the diagram of the slide and shows it as recorded
        /// </summary>
        /// <param name="slide">The slide</param>
        public void ApplySlide(Slide slide)
        {
            this.repository.OpenDiagram(slide.DiagramId);
            Diagram diagram = this.repository.GetDiagramByID(slide.DiagramId);
            SetCurrent(diagram);
            if (object.Equals(this.current.Styles, null))
            {
                this.current.Styles = new DiagramStyles(diagram);
            }
            this.current.Styles.ResetAll(this.repository, false);
            this.current.Styles.ShowDiagramStyles(this.repository, slide.ElementStyles, slide.ConnectorStyles);
            this.current.Styles.Diagram.Scale = slide.Scale;
            this.current.Styles.Diagram.Update();
            this.repository.ReloadDiagram(slide.DiagramId);
            this.current.RemoteControl.ScrollToPos(slide.Position.Position);
            this.currentId = 0;
        }

        /// <summary>
        /// Restores every diagram that has styles to its baseline
        /// </summary>
        public void ResetAllDiagrams()
        {
            foreach (DiagramPresenter presenter in this.presenters.Values)
            {
                if (!object.Equals(presenter.Styles, null))
                {
                    presenter.Styles.ResetAll(this.repository, false);
                }
            }
            if (!object.Equals(this.currentDiagram, null))
            {
                this.repository.ReloadDiagram(this.currentDiagram.DiagramID);
            }
        }

        /// <summary>
        /// Drops the styles of all diagrams
        /// </summary>
        public void ClearStyles()
        {
            foreach (DiagramPresenter presenter in this.presenters.Values)
            {
                presenter.Styles = null;
            }
        }

        /// <summary>
        /// Forgets every diagram
        /// </summary>
        public void Clear()
        {
            this.presenters.Clear();
            this.current = null;
            this.currentDiagram = null;
            this.currentId = 0;
        }
    }
}
