/*
 * Checks the rules that the jobs rest on, using a fresh Session per test and JobTests' Record,
 * Save and Red. It covers which files Open Presentation refuses, how keys move through the slides,
 * that an empty slide leaves the diagram alone, that a slide of another diagram opens that
 * diagram, and that unspecified colours survive a save and open.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LL.XML;
using SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter.Data;
using Xunit;

namespace Presenter.Tests
{
    /// <summary>
    /// The rules and error paths that the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void OpenRefusesFilesOfAnotherProjectEmptyOrForeignAndKeepsTheSlides()
        {
            // The first file belongs to another project, the second is an empty temp file, and
            // model.xml is XML of another kind.
            string other = Path.GetTempFileName();
            string empty = Path.GetTempFileName();
            Serializer.SerializeToFile(other, new Presentation("other-project") { Slides = { new Slide { DiagramId = 1 } } });
            using (Session session = new Session())
            {
                session.Click("Play slideshow");
                JobTests.Record(session, 1, 11, JobTests.Red);
                Slide slide = session.Boxes.Single().Slide;
                foreach (string path in new[] { other, empty, Path.GetFullPath("model.xml") })
                {
                    // Each file name is followed by a null answer, which logs and closes the error
                    // box that Open raises.
                    session.Answer(path, null);
                    session.Click("Open Presentation");
                    session.Pump();
                }
                // Each logged text starts with the title and a colon, "Error: ", which is seven
                // characters; Substring(7) drops them before the first line is compared.
                Assert.Equal(new[] { "Loaded EA Presentation was not created for this project!", "No EA Presentation data found in File!", "No EA Presentation data found in File!" }, session.Dialogs.Where(text => text.StartsWith("Error")).Select(text => text.Split('\n')[0].Substring(7).Trim()));
                // The same Slide instance remains, so a refused file leaves the slides untouched.
                Assert.Same(slide, session.Boxes.Single().Slide);
            }
        }

        [Fact]
        public void ForwardWrapsRoundAndBackwardStopsAtTheOldest()
        {
            using (Session session = new Session())
            {
                session.Click("Play slideshow");
                JobTests.Record(session, 1, 11, JobTests.Red);
                session.Click("New slide");
                JobTests.Record(session, 1, 12, "BCol=0;BFol=0;LCol=0;LWth=3;");
                // Up goes from the newest box to the older one and shows its style for element 12.
                session.Key(Keys.Up);
                Assert.True(session.Boxes[1].IsSelected);
                Assert.Equal("BCol=255;BFol=0;LCol=0;LWth=1;", session.Style(1, 12));
                // PageDown at the oldest box leaves the selection where it is.
                session.Key(Keys.PageDown);
                Assert.True(session.Boxes[1].IsSelected);
                // Right moves back to the newer box and its LWth=3 style.
                session.Key(Keys.Right);
                Assert.True(session.Boxes[0].IsSelected);
                Assert.Equal("BCol=0;BFol=0;LCol=0;LWth=3;", session.Style(1, 12));
            }
        }

        [Fact]
        public void AnEmptySlideChangesNothing()
        {
            using (Session session = new Session())
            {
                session.Click("Play slideshow");
                JobTests.Record(session, 1, 11, JobTests.Red);
                session.Click("New slide");
                session.Open(2);
                // Boxes[1] holds the diagram 1 slide and reopens diagram 1; the empty Boxes[0]
                // then changes neither the current diagram nor element 11.
                session.ClickBox(session.Boxes[1]);
                session.ClickBox(session.Boxes[0]);
                Assert.Equal(1, session.Repository.GetCurrentDiagram().DiagramID);
                Assert.Equal(JobTests.Red, session.Style(1, 11));
            }
        }

        [Fact]
        public void ASlideOfTheOtherDiagramOpensIt()
        {
            using (Session session = new Session())
            {
                session.Click("Play slideshow");
                session.Open(2);
                JobTests.Record(session, 2, 31, "BCol=255;LWth=2;");
                session.Click("New slide");
                session.Open(1);
                // Diagram 1 shows 100%; clicking the diagram 2 slide reopens that diagram along
                // with its 150% label.
                Assert.Equal("100%", session.ScaleLabel);
                session.ClickBox(session.Boxes[1]);
                Assert.Equal(2, session.Repository.GetCurrentDiagram().DiagramID);
                Assert.Equal("BCol=255;LWth=2;", session.Style(2, 31));
                Assert.Equal("150%", session.ScaleLabel);
            }
        }

        [Fact]
        public void UnspecifiedColoursStayUnspecifiedThroughSaveAndOpen()
        {
            string path;
            using (Session session = new Session())
            {
                session.Click("Play slideshow");
                session.Open(2);
                // Connector 41, with an unspecified colour, becomes part of the slide recorded on
                // diagram 2.
                session.Change(2, 41, "Color=-1;LWidth=5;");
                JobTests.Record(session, 2, 31, "BCol=255;LWth=2;");
                path = JobTests.Save(session);
            }
            using (Session session = new Session())
            {
                session.Answer(path);
                session.Click("Open Presentation");
                // In a new session, playing the opened slide writes Color=-1 back rather than a
                // concrete colour.
                session.Click("Play slideshow");
                Assert.Equal("BCol=255;LWth=2;", session.Style(2, 31));
                Assert.Equal("Color=-1;LWidth=5;", session.Style(2, 41));
            }
        }
    }
}
