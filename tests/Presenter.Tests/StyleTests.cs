/*
 * Tests that diagram styles are read from and written back to the style text of the objects and
 * links in model.xml. The tests cover single-object wrappers, whole-diagram snapshots that report
 * what changed, and a supervisor that tracks several diagrams and resets them. Colours in the
 * style text put red in the low byte and blue in the high byte, so red is written as 255 and blue
 * as 16711680.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using EA;
using SELDAZO.AMUSE.Simulation.Visualization.Style;
using SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter.Data;
using Xunit;

namespace Presenter.Tests
{
    /// <summary>
    /// The AMUSE style rules, on the stand-in repository opened from model.xml.
    /// </summary>
    public class StyleTests : IDisposable
    {
        private readonly Repository repository = new Repository();

        /// <summary>
        /// xUnit builds a new instance for each test, so each test opens model.xml in its own
        /// repository.
        /// </summary>
        public StyleTests()
        {
            repository.OpenFile("model.xml");
        }

        /// <summary>
        /// xUnit calls this after each test.
        /// </summary>
        public void Dispose()
        {
            repository.Window.Dispose();
        }

        [Fact]
        public void StylesAreReadAndRewrittenByTheirOwnKeys()
        {
            Diagram diagram = repository.GetDiagramByID(1);
            DiagramObjectStyle element = new DiagramObjectStyle(diagram.DiagramObjects[0]);
            Assert.Equal(Color.White.ToArgb(), element.BackgroundColor.ToArgb());
            Assert.Equal(1, element.BorderWidth);
            element.BackgroundColor = Color.Red;
            element.BorderWidth = 4;
            // Only the values that were set are rewritten. The other keys, BFol and LCol, keep
            // their text and their order.
            Assert.Equal("BCol=255;BFol=-1;LCol=0;LWth=4;", element.ToString());
            DiagramLinkStyle link = new DiagramLinkStyle(diagram.DiagramLinks[0]);
            link.LineColor = Color.Blue;
            link.LineWidth = 2;
            Assert.Equal("Color=16711680;LWidth=2;", link.ToString());
            Assert.True(link.HasChanged() && element.HasChanged());
        }

        [Fact]
        public void UnspecifiedValuesStayUnspecified()
        {
            Diagram diagram = repository.GetDiagramByID(2);
            DiagramObjectStyle element = new DiagramObjectStyle(diagram.DiagramObjects[0]);
            // Diagram 2's object style has only BCol and LWth, so there is no font or border
            // colour key, and both read as Color.Empty.
            Assert.False(element.FontColorSpecified || element.BorderColorSpecified);
            Assert.Equal(Color.Empty, element.BorderColor);
            // Writing Color.Empty to an unspecified value adds no key, so the text and HasChanged
            // stay as read.
            element.BorderColor = Color.Empty;
            Assert.Equal("BCol=65280;LWth=2;", element.ToString());
            Assert.False(element.HasChanged());
            DiagramLinkStyle link = new DiagramLinkStyle(diagram.DiagramLinks[0]);
            // This link's style holds Color=-1, which reads as unspecified.
            Assert.False(link.LineColorSpecified);
            Assert.Equal(Color.Empty, link.LineColor);
        }

        [Fact]
        public void ChangedListsHoldOnlyTheChangedItems()
        {
            // The snapshot is taken before the edits below. ReReadDiagram then compares the edited
            // text with it.
            DiagramStyles styles = new DiagramStyles(repository.GetDiagramByID(1));
            Diagram diagram = repository.GetDiagramByID(1);
            // The background changes from 16777215 (white) to 255 (red), while the border width
            // stays at 1.
            diagram.DiagramObjects[0].Style = "BCol=255;BFol=-1;LCol=0;LWth=1;";
            diagram.DiagramObjects[0].Update();
            diagram.DiagramLinks[0].Style = "Color=0;LWidth=6;";
            diagram.DiagramLinks[0].Update();
            styles.ReReadDiagram(repository);
            // Single shows that only the one edited object and the one edited link are reported.
            ElementStyle element = styles.GetChangedElementStyles().Single();
            Assert.Equal(11, element.ElementId);
            Assert.Equal(Color.Red.ToArgb(), element.BackgroundColor.ToArgb());
            // There is no font key in the style, so FontColor stays Color.Empty.
            Assert.Equal(Color.Empty, element.FontColor);
            Assert.Equal(1, element.BorderWidth);
            ConnectorStyle connector = styles.GetChangedConnectorStyles().Single();
            Assert.Equal(6, connector.LineWidth);
            Assert.Equal(Color.Black.ToArgb(), connector.LineColor.ToArgb());
        }

        [Fact]
        public void ShowWritesTheStylesAndResetRestoresTheOriginalText()
        {
            DiagramStyles styles = new DiagramStyles(repository.GetDiagramByID(2));
            ElementStyle element = new ElementStyle { ElementId = 31, BackgroundColor = Color.Red, BorderWidth = 3 };
            ConnectorStyle connector = new ConnectorStyle { ConnectorId = 41, LineColor = Color.Red, LineWidth = 4 };
            // Element 99 is not on diagram 2, and the only object checked on that diagram gets
            // element 31's style.
            styles.ShowDiagramStyles(repository, new List<ElementStyle> { element, new ElementStyle { ElementId = 99 } }, new List<ConnectorStyle> { connector });
            Diagram diagram = repository.GetDiagramByID(2);
            // Only the properties set on the ElementStyle appear, as BCol=255 for red and LWth=3.
            Assert.Equal("BCol=255;LWth=3;", diagram.DiagramObjects[0].Style);
            Assert.Equal("Color=255;LWidth=4;", diagram.DiagramLinks[0].Style);
            // Passing true puts the style text read when the DiagramStyles was built back into the
            // repository.
            styles.ResetAll(repository, true);
            diagram = repository.GetDiagramByID(2);
            Assert.Equal("BCol=65280;LWth=2;", diagram.DiagramObjects[0].Style);
            Assert.Equal("Color=-1;LWidth=2;", diagram.DiagramLinks[0].Style);
        }

        [Fact]
        public void StyleSupervisorTracksAndResetsDiagrams()
        {
            StyleSupervisor supervisor = new StyleSupervisor(repository);
            supervisor.AddDiagram(repository.GetDiagramByID(2));
            supervisor.AddDiagram(repository.GetDiagramByID(1));
            Assert.Null(supervisor.GetElement(31));
            DiagramObjectStyle element = supervisor.GetElement(11);
            element.BackgroundColor = Color.Red;
            // Refresh writes the edited style to the repository. The assertion on the link checks
            // this.
            element.Refresh();
            DiagramLinkStyle link = supervisor.GetConnector(21);
            link.LineWidth = 5;
            link.Refresh();
            Assert.Equal("Color=0;LWidth=5;", repository.GetDiagramByID(1).DiagramLinks[0].Style);
            supervisor.ResetAll();
            // ResetAll restores diagram 1's original text for both the object and the link,
            // undoing both Refresh calls.
            Assert.Equal("BCol=16777215;BFol=-1;LCol=0;LWth=1;", repository.GetDiagramByID(1).DiagramObjects[0].Style);
            Assert.Equal("Color=0;LWidth=1;", repository.GetDiagramByID(1).DiagramLinks[0].Style);
            // Once the diagram is removed, the supervisor no longer finds its element 11 or
            // connector 21.
            supervisor.RemoveDiagram(repository.GetDiagramByID(1));
            Assert.Null(supervisor.GetElement(11));
            Assert.Null(supervisor.GetConnector(21));
        }
    }
}
