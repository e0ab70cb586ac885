using System;
using System.Windows.Forms;

namespace VegasExtensionTemplate
{
    /// <summary>
    /// The panel's content. It runs the state machine while the panel is loaded and lists each
    /// event the state machine reports, one line per event, in order.
    /// </summary>
    public class ExtensionWindow : UserControl
    {
        private ExtensionStateMachine stateMachine = null;
        private ListBox eventList = new ListBox();

        public ExtensionWindow()
        {
            eventList.Dock = DockStyle.Fill;
            Controls.Add(eventList);
        }

        /// <summary>
        /// Starts the state machine on the host once the panel has loaded.
        /// </summary>
        public void ExtensionLoaded()
        {
            stateMachine = new ExtensionStateMachine(Globals.myVegas);
            stateMachine.AppActivated += () => Report("AppActivated");
            stateMachine.ProjectClosing += (path) => Report("ProjectClosing: " + path);
            stateMachine.ProjectClosed += () => Report("ProjectClosed");
            stateMachine.ProjectOpening += () => Report("ProjectOpening");
            stateMachine.ProjectOpened += () => Report("ProjectOpened");
            stateMachine.ProjectSaved += (path) => Report("ProjectSaved: " + path);
            stateMachine.Shutdown += () => Report("Shutdown");
            stateMachine.Shutingdown += () => Report("Shutingdown");
            stateMachine.StartUp += () => Report("StartUp");
            stateMachine.TrackCountChanged += () => Report("TrackCountChanged");
            stateMachine.TrackStateChanged += () => Report("TrackStateChanged");
            stateMachine.EventCountChanged += () => Report("EventCountChanged");
            stateMachine.EventStateChanged += () => Report("EventStateChanged");
            stateMachine.EventTimeChanged += () => Report("EventTimeChanged");
            stateMachine.MarkersChanged += () => Report("MarkersChanged");
            stateMachine.EventCursorLocChanged += () => Report("EventCursorLocChanged");
            stateMachine.PlaybackStarted += () => Report("PlaybackStarted");
            stateMachine.PlaybackStopped += () => Report("PlaybackStopped");
            stateMachine.ApplicationLoaded();
        }

        /// <summary>
        /// Tells the state machine that the panel or the host's main window is closing.
        /// </summary>
        public void ExtensionClosing()
        {
            stateMachine.ApplicationUnLoaded();
        }

        private void Report(string line)
        {
            eventList.Items.Add(line);
        }
    }
}
