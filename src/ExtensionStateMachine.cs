using System;
using System.Collections.Generic;
using System.Linq;
using Sony.Vegas;
using System.IO;
using System.Windows.Forms;



namespace VegasExtensionTemplate
{
    public class ExtensionStateMachine
    {
        # region Event Delegates
        public delegate void delProjectChange();
        public delegate void delProjectChangeS(string ProjectPath);
        public event delProjectChange AppActivated;
        public event delProjectChangeS ProjectClosing;
        public event delProjectChange ProjectClosed;
        public event delProjectChange ProjectOpening;
        public event delProjectChange ProjectOpened;
        public event delProjectChangeS ProjectSaved;
        public event delProjectChange Shutdown;
        public event delProjectChange Shutingdown;
        public event delProjectChange StartUp;
        public event delProjectChange TrackCountChanged;
        public event delProjectChange TrackStateChanged;
        public event delProjectChange EventCountChanged;
        public event delProjectChange EventStateChanged;
        public event delProjectChange EventTimeChanged;
        public event delProjectChange MarkersChanged;
        public event delProjectChange EventCursorLocChanged;
        public event delProjectChange PlaybackStarted;
        public event delProjectChange PlaybackStopped;
        # endregion Event Delegates
        /// <summary>
        /// This is the last track count reported. It is used to filter TrackCountChanged
        /// notifications that do not change the number of tracks.
        /// </summary>
        int TrackCount = 0;
        bool bPlaybackMode = false;
        /// <summary>
        /// This holds the project folder captured at load time. It is passed to ProjectSaved and
        /// ProjectClosing.
        /// </summary>
        string projpath = "";
        public enum  ExtensionState
        {
            nullState=0,
            AppUnloaded,
            AppLoaded,
            AppClosing,
            AppShutdown,
            ProjectLoading,
            ProjectLoaded,
            ProjectClosing,
            ProjectClosed
        }
        /// <summary>
        /// This holds states waiting to be processed. It is drained by ExecutePendingStateChange
        /// and refilled by transitions that expand into several steps.
        /// </summary>
        Queue<ExtensionState> StateQueue = new Queue<ExtensionState>();
        Timecode VegasCursorPosition = null;
        private bool bIgnoreNextTrackEvent = false;



        // Our private references to the Vegas objects that
        // we use
        // 
        private Vegas _vegas = null;



        /// <summary>  Local Copy of the Current State of the Application </summary>
        ExtensionState State = ExtensionState.AppUnloaded;
        /// <summary>  Local Copy of the Load State of the application  AppLoaded or AppUnloaded </summary>
        ExtensionState LoadState = ExtensionState.AppUnloaded;
        /// <summary>  Local Copy of the Current state of the Project </summary>
        ExtensionState ProjectState = ExtensionState.ProjectClosed;

        /// <summary>
        /// constructor, must pass a reference to the vegas application because it cannot be obtained in this class
        /// because we are running in an AppDomain inside the Vegas Application
        /// </summary>
        /// <param name="veg">Pass our Reference to the Vegas Application"</param>
        public ExtensionStateMachine(Vegas veg)
        { 
            // Set our reference to Vegas and configure our events
            Vegas = veg;
        }
        /// <summary>
        /// Queues the requested state and calls the 'ExecutePendingStateChange' command
        /// to process it
        /// </summary>
        /// <param name="NewState">State to Which we want to move</param>
        private void RequestStateChange(ExtensionState NewState)
        {
            // States are queued instead of applied directly, so that states enqueued from inside a
            // transition run after the current one finishes.
            StateQueue.Enqueue(NewState);
            ExecutePendingStateChange();

        }

        /// <summary>
        /// This function is used for monitoring the current status of the Extension
        /// I was using it to monitor whether or not the app was loading correctly and
        /// to better understand the PlugIn architecture.  You can ignore, if you feel
        /// like it'll be cluttering things up.  This is the State Machine used to check out
        /// the load state, project state and all the events firing from Vegas.
        /// </summary>
        public void ApplicationLoaded()
        {
            RequestStateChange(ExtensionState.AppLoaded);

        }

        /// <summary>
        /// Requests the closing state of the application
        /// </summary>
        public void ApplicationUnLoaded()
        {
            
            RequestStateChange(ExtensionState.AppClosing);
        }
        /// <summary>
        /// This is the state machine that processes and  outputs the calls that all your classes listen for in OnAppActivate  ( MainForm.cs)
        /// </summary>
        private void ExecutePendingStateChange()
        {
            if (StateQueue.Count > 0)
            {
                ExtensionState NewState = StateQueue.Dequeue();


                switch (NewState)
                {
                    case ExtensionState.AppClosing:
                        //!!! We should never receive this message unless we are loaded.
                        switch (LoadState)
                        {
                            case ExtensionState.AppLoaded:
                                LoadState = ExtensionState.AppClosing;
                                State = ExtensionState.AppClosing;
                                // ProjectSaved fires here with the folder captured at load time,
                                // not the file path. The queued ProjectClosing step will not fire
                                // it a second time, because LoadState is no longer AppLoaded by
                                // then.
                                if (ProjectSaved != null && ProjectState == ExtensionState.ProjectLoaded)
                                    ProjectSaved.Invoke(projpath);
                                if (ProjectState == ExtensionState.ProjectLoaded)
                                {
                                    // A shutdown with a project loaded is expanded into
                                    // ProjectClosing, ProjectClosed and AppShutdown, in that
                                    // order. Subscribers therefore see the project close before
                                    // Shutdown fires.
                                    StateQueue.Enqueue(ExtensionState.ProjectClosing);
                                    StateQueue.Enqueue(ExtensionState.ProjectClosed);
                                }
                                // we are shutting down; a project still loaded gets unloaded
                                // before the shutdown
                                if (Shutingdown != null)
                                    Shutingdown.Invoke();
                                StateQueue.Enqueue(ExtensionState.AppShutdown);
                                break;
                            default:
                                // Already ByPassed this Event because
                                // we are already unloaded.
                                break;
                        }
                        break;

                    case ExtensionState.AppShutdown:
                        if (Shutdown != null)
                            Shutdown.Invoke();
                        break;

                    case ExtensionState.AppLoaded:
                        switch (LoadState)
                        {
                            case ExtensionState.AppUnloaded:
                                LoadState = ExtensionState.AppLoaded;
                                State = ExtensionState.AppLoaded;
                                if (StartUp != null)
                                    StartUp.Invoke();

                                // If a project is already open at startup, the load sequence is
                                // queued so subscribers receive ProjectOpening and ProjectOpened
                                // after StartUp.
                                if (IsProjectPathValid)
                                {
                                    StateQueue.Enqueue(ExtensionState.ProjectLoading);
                                    StateQueue.Enqueue(ExtensionState.ProjectLoaded);
                                }
                                break;
                            default:
                                break;
                        }//end switch(LoadState)
                        break;

                    case ExtensionState.AppUnloaded:
                        switch (LoadState)
                        {
                            // Only a loaded app can be unloaded. ProjectClosed fires here
                            // directly, without going through the ProjectClosing state.
                            case ExtensionState.AppLoaded:
                                LoadState = ExtensionState.AppUnloaded;
                                State = ExtensionState.AppUnloaded;
                                if (ProjectClosed != null && ProjectState == ExtensionState.ProjectLoaded)
                                {
                                    ProjectClosed.Invoke();
                                    // The count is reset only when ProjectClosed has a subscriber
                                    // and a project was loaded.
                                    TrackCount = 0;
                                }
                                if (Shutdown != null)
                                    Shutdown.Invoke();

                                break;
                            default:
                                // Already ByPassed this Event because
                                // we are already unloaded.
                                break;
                        }//end switch (LoadState)
                        break;


                    case ExtensionState.ProjectClosing:
                        switch (ProjectState)
                        {
                            case ExtensionState.ProjectLoaded:
                                ProjectState = ExtensionState.ProjectClosing;
                                State = ExtensionState.ProjectClosing;

                                // This guard keeps ProjectSaved from firing twice during app
                                // shutdown, since the AppClosing step already raised it.
                                if (ProjectSaved != null && LoadState == ExtensionState.AppLoaded)
                                    ProjectSaved.Invoke(projpath);
                                if (ProjectClosing != null)
                                    ProjectClosing.Invoke(projpath);

                                break;
                            default:
                                // Any non-loaded project state, even ProjectLoading, is forced to
                                // ProjectClosing without events. The following ProjectClosed
                                // request then still raises ProjectClosed, so listeners can see
                                // ProjectClosed without a preceding ProjectClosing.
                                ProjectState = ExtensionState.ProjectClosing;
                                State = ExtensionState.ProjectClosing;
                                break;
                        }

                        break;

                    case ExtensionState.ProjectClosed:
                        switch (ProjectState)
                        {
                            // ProjectClosed is raised only when coming from ProjectClosing. A
                            // ProjectClosed request on its own is ignored.
                            case ExtensionState.ProjectClosing:
                                ProjectState = ExtensionState.ProjectClosed;
                                State = ExtensionState.ProjectClosed;

                                if (ProjectClosed != null)
                                    ProjectClosed.Invoke();
                                break;
                            default:
                                break;
                        }
                        break;

                    case ExtensionState.ProjectLoading:
                        switch (ProjectState)
                        {
                            // ProjectOpening is raised only from the closed state, so a repeated
                            // ProjectLoading request has no effect.
                            case ExtensionState.ProjectClosed:
                                // We were unloaded, don't bother processing rest of the states
                                if (LoadState == ExtensionState.AppUnloaded)
                                    return;

                                ProjectState = ExtensionState.ProjectLoading;
                                State = ExtensionState.ProjectLoading;
                                if (ProjectOpening != null)
                                    ProjectOpening.Invoke();
                                break;
                            default:
                                break;
                        }
                        break;


                    case ExtensionState.ProjectLoaded:
                        switch (ProjectState)
                        {
                            case ExtensionState.ProjectLoading:
                                // A project that has never been saved has no file path, so it
                                // stays in ProjectLoading. The ProjectSaved handler recovers it
                                // once the user saves.
                                if (IsProjectPathValid == false)
                                    return;
                                // We were unloaded, don't bother processing rest of the states
                                if (LoadState == ExtensionState.AppUnloaded)
                                    return;

                                // projpath is captured once, when the project loads. Later path
                                // changes are not picked up until the project reloads.
                                projpath = ProjectDataPath;
                                ProjectState = ExtensionState.ProjectLoaded;
                                State = ExtensionState.ProjectLoaded;
                                if (ProjectOpened != null)
                                {
                                    ProjectOpened.Invoke();
                                    // The baseline track count is taken only when ProjectOpened
                                    // has a subscriber. Otherwise it keeps its old value, which is
                                    // 0 after construction.
                                    TrackCount = Globals.myVegas.Project.Tracks.Count;
                                }
                                break;
                            // Receiving ProjectLoaded while still closed happens when the opening
                            // notification was missed. It replays the full sequence,
                            // ProjectLoading and then ProjectLoaded, through the queue so both
                            // events still fire.
                            case ExtensionState.ProjectClosed:
                                if (IsProjectPathValid == false)
                                    return;
                                // We were unloaded, don't bother processing rest of the states
                                if (LoadState == ExtensionState.AppUnloaded)
                                    return;

                                StateQueue.Enqueue(ExtensionState.ProjectLoading);
                                StateQueue.Enqueue(ExtensionState.ProjectLoaded);
                                break;
                            default:
                                break;
                        }
                        break;
                }//end switch()
                // The queue is drained by recursion rather than a loop. Each pass dequeues one
                // state, and any states a handler enqueued run afterwards in FIFO order. A bare
                // return inside the switch skips this call, so whatever is still queued waits
                // until the next RequestStateChange.
                ExecutePendingStateChange();
            }
        }//end function ExecutePendingStateChange

        // the Vegas object that we get from our
        // plug-in system

        public Vegas Vegas
        {
            get
            {
                return _vegas;
            }
            set
            {
                _vegas = value;
                // sign up for the things that we need to process
                _vegas.AppActivated +=     new System.EventHandler(_vegas_AppActivated);
                _vegas.AppDeactivate +=    new System.EventHandler(_vegas_AppDeactivate);
                _vegas.AppInitialized +=   new System.EventHandler(_vegas_AppInitialized);
                _vegas.MarkersChanged +=   new System.EventHandler(_vegas_MarkersChanged);
                _vegas.MediaPoolChanged += new System.EventHandler(_vegas_MediaPoolChanged);
                _vegas.MissingMedia +=     new MissingMediaEventHandler(_vegas_MissingMedia);
                // Application
                // Project
                _vegas.PlaybackStarted +=  new System.EventHandler(_vegas_PlaybackStarted);
                _vegas.PlaybackStopped +=  new System.EventHandler(_vegas_PlaybackStopped);
                _vegas.ProjectClosed +=    new System.EventHandler(_vegas_ProjectClosed);
                _vegas.ProjectOpened +=    new System.EventHandler(_vegas_ProjectOpened);
                _vegas.ProjectOpening +=   new ProjectOpeningEventHandler(_vegas_ProjectOpening);
                _vegas.ProjectSaved +=     new System.EventHandler(_vegas_ProjectSaved);
                _vegas.RenderFinished +=   new RenderStatusEventHandler(_vegas_RenderFinished);
                _vegas.RenderStarted +=    new System.EventHandler(_vegas_RenderStarted);
                // Transports
                _vegas.RulerFormatChanged += new System.EventHandler(_vegas_RulerFormatChanged);
                // Track Events and Track Indexes
                _vegas.TrackCountChanged += new System.EventHandler(_vegas_TrackCountChanged);
                _vegas.TrackEventCountChanged += new System.EventHandler(_vegas_TrackEventCountChanged);
                _vegas.TrackEventStateChanged += new System.EventHandler(_vegas_TrackEventStateChanged);
                _vegas.TrackEventTimeChanged += new System.EventHandler(_vegas_TrackEventTimeChanged);
                _vegas.TrackStateChanged += new System.EventHandler(_vegas_TrackStateChanged);

            }
        } // end property


        public bool IsProjectPathValid
        {
            get
            {
                // This is false while LoadState is not AppLoaded, even if the host has a saved
                // project open. ProjectDataPath returns an empty string in that case.
                return (ProjectDataPath.Length > 0);
            }
        }
        public string ProjectDataPath
        {
            get
            {
                string auxPath = "";

                try
                {
                    if (String.IsNullOrEmpty(Globals.myVegas.Project.FilePath))
                        return auxPath; 
                    if (Globals.myVegas.Project == null)//just to be safe
                        return "";
                    auxPath = Globals.myVegas.Project.FilePath;
                    if ((String.IsNullOrEmpty(auxPath)== false) && (LoadState == ExtensionState.AppLoaded))
                    {
                        // The result is the folder containing the project file, not the file
                        // itself. For example, a project file inside a folder named Work gives the
                        // path of Work.
                        auxPath = Directory.GetParent(auxPath).FullName;

                    }
                    else
                    {
                        return "";
                    }
                }
                catch
                {
                }
                // Any exception while reading the host project ends up here and returns whatever
                // auxPath held at that point.
                return auxPath;
            } //end get{}
        } //end property ProjectData
        /// <summary>
        /// Gets the current project file name, even if it wasn't properly catched by the events
        /// </summary>
        public string ProjectFileName
        {
            get
            {
                string auxPath = ""; // init this so that if nothing fails, we return something valid

                try
                {
                    if (String.IsNullOrEmpty(Globals.myVegas.Project.FilePath))
                        return auxPath;
                    if (Globals.myVegas.Project == null)//just to be safe
                       return "";  
                    auxPath = Globals.myVegas.Project.FilePath;
                    // The file path is returned only while the app is in the loaded state.
                    // Otherwise the result is an empty string.
                    if ((String.IsNullOrEmpty(auxPath) == false) && (LoadState == ExtensionState.AppLoaded))
                    {
                    }
                    else
                    {
                        return "";
                    }
                }
                catch
                {
                }
                return auxPath;

            } //end get{}
        } //end property ProjectFileName

        /// <summary>
        /// Gets the current application's appdata folder path
        /// </summary>
        public string AppDataPath
        {
            get
            {
                //  LocalUserAppDataPath returns: ...appdir\Application Data\VendorName\ProductName\ProductVersion
                string auxPath = Application.LocalUserAppDataPath;

                //  drops current version number for usage in all others versions
                //  returns: ...appdir\Application Data\VendorName\ProductName
                auxPath = Directory.GetParent(auxPath).FullName;

                return auxPath; //returns ...appdir\Application Data\VendorName\ProductName
            } //end get{}
        } //end property AppDataPath

        // Vegas events to process and track
        #region Vegas

        # region Extension Wrapper Events
        /// <summary>
        /// This function was used so the TrackEventStateChanged could ignore events
        /// that were caused by MyExtension moving the playcusor for audition moves.
        /// </summary>
        public void IgnoreNextTrackEvent()
        {
            bIgnoreNextTrackEvent = true;
        }
        #endregion
        #region Track Events  - Event Count Changed, Time Changed, and Selection State Changed
        private void _vegas_TrackStateChanged(object sender, EventArgs e)
        {
            // Track state changes are suppressed while playback is running, which bPlaybackMode
            // tracks through the playback handlers.
            if (ProjectState == ExtensionState.ProjectLoaded && bPlaybackMode==false)
            {
                System.Diagnostics.Debug.Print("TrackStateChanged");
                if (TrackStateChanged != null)
                    TrackStateChanged(); // report to MyExtension code

            }
        }

        private void _vegas_TrackEventTimeChanged(object sender, EventArgs e)
        {
            if (ProjectState == ExtensionState.ProjectLoaded)
            {
                System.Diagnostics.Debug.Print("TrackEventTimeChanged");
                if (EventTimeChanged != null)
                    EventTimeChanged();// report to MyExtension code

            }
        }

        /// <summary>
        /// The Vegas.TrackEventStateChanged this gets called when you change a value on an event in the timeline
        /// this is not called when you change settings in the Event Inspectorn from within a menu... or the
        /// render settings, etc...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _vegas_TrackEventStateChanged(object sender, EventArgs e)
        {
            // this try catch captures exceptions thrown while reading the transport
            try
            {
                if (ProjectState == ExtensionState.ProjectLoaded) // only have these events fire when a project is loaded
                {
                    System.Diagnostics.Debug.Print("TrackEventStateChanged");
                    // we may want to ignore this event if a function above called us 
                    // because the playcursor moved to the start of an audition
                    if (bIgnoreNextTrackEvent == true)
                    {
                        bIgnoreNextTrackEvent = false;
                        return; // do not process and notify outter function
                    }
                    if (EventStateChanged != null)
                        EventStateChanged();// report to MyExtension code

                    // The first notification after construction only records a baseline position,
                    // so no cursor-moved event fires for it.
                    if (VegasCursorPosition == null)
                    {
                        VegasCursorPosition = _vegas.Transport.CursorPosition;
                    }
                    // notify us if the cursor is moving
                    if (_vegas.Transport.CursorPosition.Equals(VegasCursorPosition) == false)
                    {
                        // update our cursor location
                        VegasCursorPosition = _vegas.Transport.CursorPosition;
                        // notify our extension that the derned cursor moved
                        if (EventCursorLocChanged != null)
                            EventCursorLocChanged();// report to MyExtension code
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The Vegas.TrackEventCountChanged function gets called when you click on the fist button 
        /// at the top of the track or a number of other places
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _vegas_TrackEventCountChanged(object sender, EventArgs e)
        {
            if (ProjectState == ExtensionState.ProjectLoaded)
            {
                System.Diagnostics.Debug.Print("TrackEventCountChanged");
                if (EventCountChanged != null)
                    EventCountChanged();// report to MyExtension code

            }
        }
        #endregion
        #region Track Count
        /// <summary>
        /// This function checked to make sure the count was different
        /// between the last time someone looked at it.  For some reason,
        /// vegas fires this event twice in a row and changing track sizes and
        /// cross fades also triggered it when not added or deleted
        /// If you don't want to pass extra functionality to your code, then
        /// just remove the checking!
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _vegas_TrackCountChanged(object sender, EventArgs e)
        {
            if (ProjectState == ExtensionState.ProjectLoaded)
            {
                System.Diagnostics.Debug.Print("TrackCountChanged");
                // Comparing against the stored count filters out repeated notifications that leave
                // the number of tracks unchanged. If nobody is subscribed, the stored count is not
                // updated either.
                if ((TrackCountChanged != null) && (TrackCount != Globals.myVegas.Project.Tracks.Count))
                {

                    TrackCount = Globals.myVegas.Project.Tracks.Count;
                    TrackCountChanged();// report to MyExtension code

                }
            }
        }
        #endregion
        #region Ruler Format Changed
        // the Vegas.RulerFormatChanged function is not currently being used
        // so the code does literally nothing.
        private void _vegas_RulerFormatChanged(object sender, EventArgs e)
        {
        }
        #endregion
        #region Render
        /// <summary>
        /// The Vegas.RenderStarted event fires when the render first starts, if you render several
        /// files, it will fire over and over.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _vegas_RenderStarted(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// The Vegas.RenderFinished event fires after rendering is complete, use this 
        /// event for post-processing after the render pass is complete.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _vegas_RenderFinished(object sender, RenderStatusEventArgs args)
        {
        }
        #endregion
        #region Project-Saved, Closed,Opening, Opened
        private void _vegas_ProjectSaved(object sender, EventArgs e)
        {
            if (ProjectState == ExtensionState.ProjectLoaded)
            {
                if (ProjectSaved != null)
                    ProjectSaved.Invoke(projpath);

            }
            //We may have missed the ProjectLoaded event, or the project had no path until this
            //first save, so load the project now
            else if (ProjectState == ExtensionState.ProjectClosed || ProjectState == ExtensionState.ProjectLoading)
            {
                System.Diagnostics.Debug.Print("Saving new Project");
                // These two requests are separate, so each drains the queue on its own call.
                // ProjectLoading runs fully before ProjectLoaded is queued.
                RequestStateChange(ExtensionState.ProjectLoading);
                RequestStateChange(ExtensionState.ProjectLoaded);
                bPlaybackMode = false;
            }
        }

        private void _vegas_ProjectClosed(object sender, EventArgs e)
        {
            System.Diagnostics.Debug.Print("ProjectClosed");
            // The order matters. ProjectClosed is accepted only after the state has become
            // ProjectClosing.
            RequestStateChange(ExtensionState.ProjectClosing);
            RequestStateChange(ExtensionState.ProjectClosed);
            bPlaybackMode = false;
        }
        private void _vegas_ProjectOpening(object sender, ProjectOpeningEventArgs args)
        {
            System.Diagnostics.Debug.Print("ProjectOpening");
            // Only the loading step is requested here. The loaded step waits for the host's opened
            // notification, when the file path is available.
            RequestStateChange(ExtensionState.ProjectLoading);
            bPlaybackMode = false;


        }

        private void _vegas_ProjectOpened(object sender, EventArgs e)
        {
            System.Diagnostics.Debug.Print("ProjectOpened");
            RequestStateChange(ExtensionState.ProjectLoaded);
            // Playback mode is cleared on every project transition so that track-state suppression
            // does not carry over to the next project.
            bPlaybackMode = false;

        }
        #endregion
        #region Playback

        private void _vegas_PlaybackStopped(object sender, EventArgs e)
        {
            System.Diagnostics.Debug.Print("PlaybackStopped");
            bPlaybackMode = false;
            if (PlaybackStopped != null)
                PlaybackStopped();
        }

        private void _vegas_PlaybackStarted(object sender, EventArgs e)
        {
            System.Diagnostics.Debug.Print("PlaybackStarted");
            // While this flag is set, TrackStateChanged notifications are not forwarded.
            bPlaybackMode = true;
            if (PlaybackStarted != null)
                PlaybackStarted();
        }
        #endregion

        private void _vegas_MissingMedia(object sender, MissingMediaEventArgs args)
        {
        }

        private void _vegas_MediaPoolChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This function is invoked when the "Markers" changed
        /// This would be like adding or removing a project marker that was visible on the project marker bar
        /// We use it in our extension to monitor when the user is modifying audition points
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _vegas_MarkersChanged(object sender, EventArgs e)
        {
            if (ProjectState == ExtensionState.ProjectLoaded)
            {
                if (MarkersChanged != null)
                    MarkersChanged();

            }
        }

        private void _vegas_AppInitialized(object sender, EventArgs e)
        {
        }

        private void _vegas_AppDeactivate(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This event fires when the Vegas application gets the focus
        /// You can use this to start or stop timers and processes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _vegas_AppActivated(object sender, EventArgs e)
        {
           if (AppActivated != null)
                AppActivated();
        }
        #endregion Vegas
     }
}
