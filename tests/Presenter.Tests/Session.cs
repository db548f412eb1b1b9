using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EA;
using SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter;
using SELDAZO.EAAddin.IntegratorInterface;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Presenter.Tests
{
    /// <summary>
    /// The host's part, as example/ does it: the stand-in repository opened from model.xml, its
    /// window shown, the tab created and initialised; and the user's hands.
    /// </summary>
    sealed class Session : IDisposable, IIntegrationArchitectPluginHost
    {
        public Repository Repository { get; private set; }
        public event RepositoryEventHandler FileClose;
        public readonly PresenterTab Tab;
        /// <summary>Title and text of each dialog answered</summary>
        public readonly List<string> Dialogs = new List<string>();
        private System.Windows.Forms.Timer answering;

        public Session()
        {
            Repository = new Repository();
            Repository.OpenFile("model.xml");
            Repository.Window.Show();
            Tab = (PresenterTab)PresenterTab.CreateDockableWindow(Repository, "Presenter");
            Tab.Init(this);
            Pump();
        }

        public static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(All(child)));
        }

        public void Pump(int milliseconds = 300)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        public ToolStripButton Button(string text)
        {
            return All(Tab).OfType<ToolStrip>().SelectMany(strip => strip.Items.OfType<ToolStripButton>()).First(button => button.Text == text);
        }

        public void Click(string text)
        {
            // As on Windows, and as for a user, a disabled button does nothing.
            if (Button(text).Enabled)
            {
                Button(text).PerformClick();
            }
            Pump();
        }

        public SlideList Slides
        {
            get { return All(Tab).OfType<SlideList>().First(); }
        }

        /// <summary>The slide boxes, newest first</summary>
        public SlideControl[] Boxes
        {
            get { return Slides.Controls.Cast<SlideControl>().ToArray(); }
        }

        public TrackBar Slider
        {
            get { return All(Tab).OfType<TrackBar>().First(); }
        }

        public string ScaleLabel
        {
            get { return Slider.Parent.Controls.OfType<Label>().First().Text; }
        }

        public static object Call(object target, string method, params object[] arguments)
        {
            return target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).First(item => item.Name == method).Invoke(target, arguments);
        }

        public void ClickBox(SlideControl box)
        {
            Call(box, "OnClick", EventArgs.Empty);
            Pump();
        }

        public void Key(Keys key)
        {
            Call(All(Tab).OfType<NavigationControl>().First(), "ProcessDialogKey", key);
            Pump();
        }

        /// <summary>Style string of an object or link as stored in the model</summary>
        public string Style(int diagramID, int id)
        {
            Diagram diagram = Repository.GetDiagramByID(diagramID);
            return diagram.DiagramObjects.Where(item => item.ElementID == id).Select(item => item.Style).Concat(diagram.DiagramLinks.Where(item => item.ConnectorID == id).Select(item => item.Style)).Single();
        }

        /// <summary>Changes the style of an object or link, as a user's edit that EA has saved</summary>
        public void Change(int diagramID, int id, string style)
        {
            Diagram diagram = Repository.GetDiagramByID(diagramID);
            diagram.DiagramObjects.Where(item => item.ElementID == id).ToList().ForEach(item => { item.Style = style; item.Update(); });
            diagram.DiagramLinks.Where(item => item.ConnectorID == id).ToList().ForEach(item => { item.Style = style; item.Update(); });
            Repository.ReloadDiagram(diagramID);
        }

        public void Open(int diagramID)
        {
            Repository.OpenDiagram(diagramID);
            Pump();
        }

        /// <summary>
        /// Answers the next modal dialogs in turn as a user would: fills in the file name and
        /// confirms, or (for null) notes the message and closes the box
        /// </summary>
        public void Answer(params string[] fileNames)
        {
            Queue<string> answers = new Queue<string>(fileNames);
            HashSet<Form> answered = new HashSet<Form>();
            System.Windows.Forms.Timer timer = answering = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal && !answered.Contains(form));
                if (object.Equals(dialog, null))
                {
                    return;
                }
                answered.Add(dialog);
                string fileName = answers.Dequeue();
                if (answers.Count == 0)
                {
                    timer.Dispose();
                }
                FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                Dialogs.Add(dialog.Text + ": " + (object.Equals(text, null) ? string.Empty : text.GetValue(dialog)));
                if (object.Equals(fileName, null))
                {
                    dialog.Close();
                    return;
                }
                All(dialog).OfType<ComboBox>().Last(box => box.GetType() == typeof(ComboBox)).Text = fileName;
                All(dialog).OfType<Button>().First(button => button.Text == "Save" || button.Text == "Open").PerformClick();
            };
            timer.Start();
        }

        public void RaiseFileClose()
        {
            FileClose(this, new RepositoryEventArgs(Repository));
            Pump();
        }

        public void Dispose()
        {
            // A dialog that never came leaves its answer to no other session.
            if (!object.Equals(answering, null))
            {
                answering.Dispose();
            }
            Repository.Window.Dispose();
            Pump(50);
        }
    }
}
