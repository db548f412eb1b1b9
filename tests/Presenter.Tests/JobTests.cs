/*
 * Drives the presenter tab end to end, one test per job. Each test builds a fresh Session, which
 * opens model.xml, shows the repository window and initialises the tab. It then clicks toolbar
 * buttons by their text, edits stored styles and presses keys, and checks the model's style
 * strings, the slide boxes and the scale label. Record, Save and View are shared helpers that
 * RuleTests also uses. Session.Boxes lists the newest slide first, so index 0 is the latest slide
 * and Last is the oldest.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EA;
using LL.XML;
using SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter;
using SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter.Data;
using Xunit;

namespace Presenter.Tests
{
    /// <summary>
    /// One test a job of shared/JOBS.md, through the tab as the example host joins it.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Style used in most recordings; its BCol=255 is read back as Color.Red in
        /// ApplySlideStyleRecordsTheCurrentDiagram, so the slide's colour comes straight from this
        /// value.
        /// </summary>
        internal const string Red = "BCol=255;BFol=-1;LCol=0;LWth=1;";

        /// <summary>
        /// Stores the edit in the model as EA would, pumps so the tab handles the reload before the
        /// click, then records the current diagram into the selected slide.
        /// </summary>
        internal static void Record(Session session, int diagramID, int id, string style)
        {
            session.Change(diagramID, id, style);
            session.Pump();
            session.Click("Apply slide style");
        }

        [Fact]
        public void LoadDocksTheTabThatFollowsTheOpenDiagramAndItsScale()
        {
            using (Session session = new Session())
            {
                // Loading docks the tab into the repository's window, so both share one form.
                Assert.Same(session.Repository.Window, session.Tab.FindForm());
                session.Open(2);
                // The slider moves in steps of ten percent from 100: value 5 gives 150%, and other
                // tests show value 2 giving 120% and value -3 giving 70%.
                Assert.Equal(5, session.Slider.Value);
                Assert.Equal("150%", session.ScaleLabel);
            }
        }

        [Fact]
        public void NewPresentationLeavesOneEmptySlide()
        {
            using (Session session = new Session())
            {
                // Play and then New slide give two slides; after Stop, New Presentation must leave
                // a single empty slide with DiagramId 0.
                session.Click("Play slideshow");
                session.Click("New slide");
                session.Click("Stop recording");
                session.Click("New Presentation");
                Assert.Equal(0, session.Boxes.Single().Slide.DiagramId);
                Assert.True(session.Button("Start recording").Enabled);
                Assert.True(session.Button("Play slideshow").Enabled);
            }
        }

        [Fact]
        public void RecordingGivesEachOpenedDiagramItsBaseline()
        {
            using (Session session = new Session())
            {
                session.Click("Start recording");
                // Starting a recording enables Stop recording, Reset diagram and the slide list
                // together.
                Assert.True(session.Button("Stop recording").Enabled && session.Button("Reset diagram").Enabled && session.Slides.Enabled);
                Record(session, 1, 11, Red);
                Assert.Equal(1, session.Boxes.Single().Slide.DiagramId);
                // Diagram 2 is first opened after recording started, yet Reset diagram below
                // returns connector 31 to its stored style from before the change, BCol=65280.
                session.Open(2);
                session.Change(2, 31, "BCol=255;LWth=2;");
                session.Click("Reset diagram");
                Assert.Equal("BCol=65280;LWth=2;", session.Style(2, 31));
            }
        }

        [Fact]
        public void PlayShowsTheOldestSlide()
        {
            using (Session session = new Session())
            {
                session.Click("Play slideshow");
                Record(session, 1, 11, Red);
                session.Click("New slide");
                Record(session, 1, 12, "BCol=0;BFol=0;LCol=0;LWth=3;");
                session.Click("Stop recording");
                session.Click("Play slideshow");
                // Boxes is newest first, so Last being selected means play began at the first
                // slide recorded.
                Assert.True(session.Boxes.Last().IsSelected);
                // Element 11 shows the first slide's style, and element 12 no longer carries the
                // LWth=3 style that only the second slide holds.
                Assert.Equal(Red, session.Style(1, 11));
                Assert.Equal("BCol=255;BFol=0;LCol=0;LWth=1;", session.Style(1, 12));
                Assert.True(session.Button("Apply slide style").Enabled);
            }
        }

        [Fact]
        public void ApplySlideStyleRecordsTheCurrentDiagram()
        {
            using (Session session = new Session())
            {
                session.Click("Play slideshow");
                // Connector 21 is changed before Record, and its LineWidth of 3 turns up in the
                // slide, so applying a slide takes the diagram's styles as they stand, not just
                // the last edit.
                session.Change(1, 21, "Color=255;LWidth=3;");
                Record(session, 1, 11, Red);
                Slide slide = session.Boxes[0].Slide;
                Assert.Equal(1, slide.DiagramId);
                Assert.Equal(Color.Red.ToArgb(), slide.ElementStyles.Single(style => style.ElementId == 11).BackgroundColor.ToArgb());
                Assert.Equal(3, slide.ConnectorStyles.Single(style => style.ConnectorId == 21).LineWidth);
                // Scale 100 and a 120-pixel-high thumbnail; the box shows that same Image
                // instance.
                Assert.Equal(100, slide.Scale);
                Assert.Equal(120, slide.Pic.Height);
                Assert.Same(slide.Pic, Session.All(session.Boxes[0]).OfType<PictureBox>().Single().Image);
                // A diagram whose window bears another title is recorded without a thumbnail.
                Session.All(session.Repository.Window).OfType<ScrollableControl>().Last(control => control.Text == "Second").Text = "Second (read-only)";
                session.Open(2);
                // One null answer would log and close a message box; the empty Dialogs list below
                // shows that the retitled diagram is recorded without any prompt, with DiagramId 2
                // and a null Pic.
                session.Answer(new string[] { null });
                Record(session, 2, 31, "BCol=255;LWth=2;");
                Assert.Empty(session.Dialogs);
                Assert.Equal(2, session.Boxes[0].Slide.DiagramId);
                Assert.Null(session.Boxes[0].Slide.Pic);
            }
        }

        [Fact]
        public void NewSlideAndRemoveSlideKeepOneSlide()
        {
            using (Session session = new Session())
            {
                session.Click("Play slideshow");
                // New slide puts the new box first and selects it.
                session.Click("New slide");
                Assert.Equal(2, session.Boxes.Length);
                Assert.True(session.Boxes[0].IsSelected);
                // Two removes against two slides still leave one box, holding an empty slide with
                // DiagramId 0, and that box stays selected.
                session.Click("Remove slide");
                session.Click("Remove slide");
                Assert.Equal(0, session.Boxes.Single().Slide.DiagramId);
                Assert.True(session.Boxes[0].IsSelected);
            }
        }

        /// <summary>
        /// The diagram view of diagram 1: the last control, in depth-first order, whose text is
        /// First; tests scroll it and read its position.
        /// </summary>
        internal static ScrollableControl View(Session session)
        {
            return Session.All(session.Repository.Window).OfType<ScrollableControl>().Last(control => control.Text == "First");
        }

        [Fact]
        public void ClickAndKeysShowASlideStyledScrolledAndScaled()
        {
            using (Session session = new Session())
            {
                session.Click("Play slideshow");
                Record(session, 1, 11, Red);
                session.Click("New slide");
                // Slider value 2 is 120%; both the scale and the scroll position are set before
                // Record, so the second slide stores both.
                session.Slider.Value = 2;
                View(session).AutoScrollPosition = new Point(400, 600);
                Record(session, 1, 12, "BCol=0;BFol=0;LCol=0;LWth=3;");
                // Boxes[1] is the older slide: its styles, scale 100 and the 100% label come back.
                session.ClickBox(session.Boxes[1]);
                Assert.Equal(Red, session.Style(1, 11));
                Assert.Equal("BCol=255;BFol=0;LCol=0;LWth=1;", session.Style(1, 12));
                Assert.Equal(100, session.Repository.GetDiagramByID(1).Scale);
                Assert.Equal("100%", session.ScaleLabel);
                // Right moves to Boxes[0], the newer slide, bringing back LWth=3, scale 120 and
                // the recorded scroll position.
                session.Key(Keys.Right);
                Assert.True(session.Boxes[0].IsSelected);
                Assert.Equal("BCol=0;BFol=0;LCol=0;LWth=3;", session.Style(1, 12));
                Assert.Equal(120, session.Repository.GetDiagramByID(1).Scale);
                Assert.Equal("120%", session.ScaleLabel);
                // AutoScrollPosition reads back negated, so the recorded (400, 600) is checked as
                // positive values, each within 20 pixels.
                Point position = View(session).AutoScrollPosition;
                Assert.InRange(-position.X, 380, 420);
                Assert.InRange(-position.Y, 580, 620);
            }
        }

        [Fact]
        public void StopRestoresEveryStyledDiagram()
        {
            using (Session session = new Session())
            {
                // Element 11's style before recording, which Stop must bring back.
                string first = session.Style(1, 11);
                session.Click("Start recording");
                session.Change(1, 11, Red);
                session.Open(2);
                session.Change(2, 41, "Color=255;LWidth=5;");
                session.Click("Stop recording");
                Assert.Equal(first, session.Style(1, 11));
                // Connector 41 of diagram 2, opened during the recording, returns to its style as
                // stored before the edit.
                Assert.Equal("Color=-1;LWidth=2;", session.Style(2, 41));
                // After Stop, the Stop button and the slide list are disabled again.
                Assert.False(session.Button("Stop recording").Enabled);
                Assert.False(session.Slides.Enabled);
            }
        }

        [Fact]
        public void ResetDiagramRestoresOnlyTheCurrentDiagram()
        {
            using (Session session = new Session())
            {
                session.Click("Start recording");
                session.Change(1, 11, Red);
                session.Open(2);
                session.Change(2, 31, "BCol=255;LWth=2;");
                // Only diagram 2, the current one, is reset; element 11 on diagram 1 keeps Red.
                session.Click("Reset diagram");
                Assert.Equal("BCol=65280;LWth=2;", session.Style(2, 31));
                Assert.Equal(Red, session.Style(1, 11));
            }
        }

        [Fact]
        public void ScaleSliderScalesTheCurrentDiagram()
        {
            using (Session session = new Session())
            {
                // Outside a recording the slider only moves the label: 120% is shown while the
                // diagram keeps scale 100.
                session.Slider.Value = 2;
                Assert.Equal("120%", session.ScaleLabel);
                Assert.Equal(100, session.Repository.GetDiagramByID(1).Scale);
                session.Click("Start recording");
                // Within a recording, value -3 becomes scale 70; the pump lets pending messages
                // run before the scale is read.
                session.Slider.Value = -3;
                session.Pump();
                Assert.Equal(70, session.Repository.GetDiagramByID(1).Scale);
                Assert.Equal("70%", session.ScaleLabel);
            }
        }

        internal static string Save(Session session)
        {
            // A fresh temporary path on each call, so tests never share a file.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            // The answer is queued before the click, because the save dialog is modal and the
            // click does not return until it closes.
            session.Answer(path);
            session.Click("Save presentation");
            return path;
        }

        [Fact]
        public void SaveWritesEverySlide()
        {
            using (Session session = new Session())
            {
                session.Click("Play slideshow");
                Record(session, 1, 11, Red);
                Presentation presentation = Serializer.DeserializeFromFile<Presentation>(Save(session));
                // The saved presentation carries the repository's project GUID, which is
                // test-project for model.xml.
                Assert.Equal("test-project", presentation.ProjectGuid);
                Slide slide = presentation.Slides.Single();
                Assert.Equal(11, slide.ElementStyles.Single().ElementId);
                Assert.Equal(100, slide.Scale);
                // The position is saved as a scroll position, and the thumbnail keeps its
                // 120-pixel height.
                Assert.Equal(ScreenPositionTypes.ScrollPosition, slide.Position.Type);
                Assert.Equal(120, slide.Pic.Height);
            }
        }

        [Fact]
        public void OpenReplacesTheSlides()
        {
            string path;
            using (Session session = new Session())
            {
                session.Click("Play slideshow");
                Record(session, 1, 11, Red);
                session.Click("New slide");
                Record(session, 1, 12, "BCol=0;BFol=0;LCol=0;LWth=3;");
                path = Save(session);
            }
            // A second session opens the file saved by the first, so its slides can only come from
            // the file.
            using (Session session = new Session())
            {
                session.Answer(path);
                session.Click("Open Presentation");
                // Newest first: the second slide recorded holds two element styles, and the first
                // holds one.
                Assert.Equal(new[] { 2, 1 }, session.Boxes.Select(box => box.Slide.ElementStyles.Count));
                // Each box shows a thumbnail restored from the file, 120 pixels high.
                Assert.All(session.Boxes, box => Assert.Equal(120, Session.All(box).OfType<PictureBox>().Single().Image.Height));
            }
        }

        [Fact]
        public void FileCloseRestoresEveryDiagram()
        {
            using (Session session = new Session())
            {
                session.Click("Start recording");
                session.Change(1, 11, Red);
                session.Open(2);
                session.Change(2, 31, "BCol=255;LWth=2;");
                // Closing the file restores both touched diagrams, the current one and the one
                // left behind, without Stop being clicked.
                session.RaiseFileClose();
                Assert.Equal("BCol=16777215;BFol=-1;LCol=0;LWth=1;", session.Style(1, 11));
                Assert.Equal("BCol=65280;LWth=2;", session.Style(2, 31));
            }
        }

        [Fact]
        public void CreateWindowByProgIdAndTitle()
        {
            using (Session session = new Session())
            {
                // CreateDiagram yields a PresenterTab with the requested title, which the
                // repository reports as found but not on top.
                IPresenterTab diagram = PresenterTab.CreateDiagram(session.Repository, "Slides");
                Assert.IsType<PresenterTab>(diagram);
                Assert.Equal("Slides", diagram.Title);
                Assert.Equal((int)GetTabStateType.gtr_FoundNotOpenTop, session.Repository.IsTabOpen("Slides"));
                // Both factories refuse a null repository with ApplicationException.
                Assert.Throws<ApplicationException>(() => PresenterTab.CreateDockableWindow(null, "Presenter"));
                Assert.Throws<ApplicationException>(() => PresenterTab.CreateDiagram(null, "Slides"));
            }
        }

        [Fact]
        public void ShowDiagramBringsTheTabToTheTop()
        {
            using (Session session = new Session())
            {
                PresenterTab diagram = (PresenterTab)PresenterTab.CreateDiagram(session.Repository, "Slides");
                // Two null answers close the two message boxes that the checks raise; the boxes
                // have empty titles, so each logged text begins with a colon.
                session.Answer(null, null);
                PresenterTab.CheckDiagramState(session.Repository, "Slides");
                PresenterTab.CheckDiagramState(session.Repository, "Nothing");
                Assert.Equal(new[] { ": Diagram opened but not top-most", ": Diagram not Visible" }, session.Dialogs);
                // ShowDiagram brings the slides tab to the top, and calling it again keeps it
                // there.
                diagram.ShowDiagram(session.Repository);
                Assert.Equal((int)GetTabStateType.gtr_FoundOpenTop, session.Repository.IsTabOpen("Slides"));
                diagram.ShowDiagram(session.Repository);
                Assert.Equal((int)GetTabStateType.gtr_FoundOpenTop, session.Repository.IsTabOpen("Slides"));
                // The dockable Presenter tab built by Session throws on ShowDiagram.
                Assert.Throws<ApplicationException>(() => session.Tab.ShowDiagram(session.Repository));
            }
        }
    }
}
