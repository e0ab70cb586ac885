// A plain stand-in for the host editor's API: only the members the extension uses, plus the
// RaiseX methods and CloseAppWindow through which a test or the example plays the host's part.
// The host itself is a whole program and is not rebuilt here.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Sony.Vegas
{
    public delegate void MissingMediaEventHandler(object sender, MissingMediaEventArgs args);
    public delegate void ProjectOpeningEventHandler(object sender, ProjectOpeningEventArgs args);
    public delegate void RenderStatusEventHandler(object sender, RenderStatusEventArgs args);

    public class MissingMediaEventArgs : EventArgs
    {
    }

    public class ProjectOpeningEventArgs : EventArgs
    {
    }

    public class RenderStatusEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The host application: its notifications, its project and transport, and its dock views.
    /// </summary>
    public class Vegas
    {
        #region Events
        public event EventHandler AppActivated;
        public event EventHandler AppDeactivate;
        public event EventHandler AppInitialized;
        public event EventHandler MarkersChanged;
        public event EventHandler MediaPoolChanged;
        public event MissingMediaEventHandler MissingMedia;
        public event EventHandler PlaybackStarted;
        public event EventHandler PlaybackStopped;
        public event EventHandler ProjectClosed;
        public event EventHandler ProjectOpened;
        public event ProjectOpeningEventHandler ProjectOpening;
        public event EventHandler ProjectSaved;
        public event RenderStatusEventHandler RenderFinished;
        public event EventHandler RenderStarted;
        public event EventHandler RulerFormatChanged;
        public event EventHandler TrackCountChanged;
        public event EventHandler TrackEventCountChanged;
        public event EventHandler TrackEventStateChanged;
        public event EventHandler TrackEventTimeChanged;
        public event EventHandler TrackStateChanged;
        #endregion Events

        /// <summary> Dock views that are open, each in a window of its own. </summary>
        private List<DockableControl> dockViews = new List<DockableControl>();

        public Project Project { get; } = new Project();
        public Transport Transport { get; } = new Transport();

        #region Dock Views
        /// <summary>
        /// Tells whether a dock view of that name is open.
        /// </summary>
        public bool FindDockView(string name)
        {
            return dockViews.Exists(view => view.DockViewName == name);
        }

        /// <summary>
        /// Brings the window of the dock view of that name to the front; false when none is open.
        /// </summary>
        public bool ActivateDockView(string name)
        {
            DockableControl view = dockViews.Find(candidate => candidate.DockViewName == name);
            if (view == null)
                return false;
            view.FindForm().Activate();
            return true;
        }

        /// <summary>
        /// Shows the view in a floating window, then tells it that it is loaded. Closing the
        /// window asks the view first and forgets it once closed.
        /// </summary>
        public void LoadDockView(DockableControl view)
        {
            Form window = new Form();
            window.Text = view.DisplayName;
            window.ClientSize = view.DefaultFloatingSize;
            view.Dock = DockStyle.Fill;
            window.Controls.Add(view);
            window.FormClosing += delegate (object sender, FormClosingEventArgs args)
            {
                CancelEventArgs closing = new CancelEventArgs();
                view.OnClosing(closing);
                args.Cancel = closing.Cancel;
            };
            window.FormClosed += delegate { dockViews.Remove(view); };
            dockViews.Add(view);
            window.Show();
            view.OnLoaded(EventArgs.Empty);
        }
        #endregion Dock Views

        #region Host's Part
        /// <summary>
        /// The main window is closing: each open dock view is told so.
        /// </summary>
        public void CloseAppWindow()
        {
            foreach (DockableControl view in dockViews.ToArray())
                view.OnAppWindowClosing(new CancelEventArgs());
        }

        public void RaiseAppActivated() { Raise(AppActivated); }
        public void RaiseMarkersChanged() { Raise(MarkersChanged); }
        public void RaisePlaybackStarted() { Raise(PlaybackStarted); }
        public void RaisePlaybackStopped() { Raise(PlaybackStopped); }
        public void RaiseProjectClosed() { Raise(ProjectClosed); }
        public void RaiseProjectOpened() { Raise(ProjectOpened); }
        public void RaiseProjectSaved() { Raise(ProjectSaved); }
        public void RaiseTrackCountChanged() { Raise(TrackCountChanged); }
        public void RaiseTrackEventCountChanged() { Raise(TrackEventCountChanged); }
        public void RaiseTrackEventStateChanged() { Raise(TrackEventStateChanged); }
        public void RaiseTrackEventTimeChanged() { Raise(TrackEventTimeChanged); }
        public void RaiseTrackStateChanged() { Raise(TrackStateChanged); }

        public void RaiseProjectOpening()
        {
            if (ProjectOpening != null)
                ProjectOpening.Invoke(this, new ProjectOpeningEventArgs());
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
                handler.Invoke(this, EventArgs.Empty);
        }
        #endregion Host's Part
    }

    /// <summary>
    /// The open project. FilePath stays empty until the project is saved.
    /// </summary>
    public class Project
    {
        public string FilePath { get; set; } = "";
        public List<Track> Tracks { get; } = new List<Track>();
    }

    public class Track
    {
    }

    public class Transport
    {
        public Timecode CursorPosition { get; set; } = Timecode.FromMilliseconds(0);
    }

    /// <summary>
    /// A position on the timeline, compared by value.
    /// </summary>
    public class Timecode
    {
        private readonly double milliseconds;

        private Timecode(double milliseconds)
        {
            this.milliseconds = milliseconds;
        }

        public static Timecode FromMilliseconds(double milliseconds)
        {
            return new Timecode(milliseconds);
        }

        public override bool Equals(object obj)
        {
            Timecode other = obj as Timecode;
            return other != null && other.milliseconds == milliseconds;
        }

        public override int GetHashCode()
        {
            return milliseconds.GetHashCode();
        }
    }
}
