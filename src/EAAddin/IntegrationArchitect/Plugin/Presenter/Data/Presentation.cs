using System.Collections.Generic;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter.Data
{
    /// <summary>
    /// The slides of one EA project, as saved to and opened from a file.
    /// </summary>
    public class Presentation
    {
        private string projectGuid = string.Empty;
        /// <summary>
        /// GUID of the EA project (EA.Repository.ProjectGUID) the slides were recorded in
        /// </summary>
        public string ProjectGuid
        {
            get { return this.projectGuid; }
            set { this.projectGuid = value; }
        }

        private List<Slide> slides = new List<Slide>();
        /// <summary>
        /// The slides, oldest first
        /// </summary>
        public List<Slide> Slides
        {
            get { return this.slides; }
            set { this.slides = value; }
        }

        /// <summary>
        /// Constructor for the XML serialisation
        /// </summary>
        public Presentation()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="projectGuid">GUID of the EA project</param>
        public Presentation(string projectGuid)
        {
            this.projectGuid = projectGuid;
        }
    }
}
