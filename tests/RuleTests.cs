using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Sony.Vegas;
using Xunit;

namespace VegasExtensionTemplate.Tests
{
    public class RuleTests
    {
        [Fact]
        public void TrackCountChangedIsListedOnlyWhenTheCountChanges()
        {
            // Host.ProjectFile is a non-empty path, so the project counts as saved from the start;
            // Dispose closes every open window afterwards.
            using (Host host = new Host(Host.ProjectFile))
            {
                string[] opened = host.OpenPanel();

                // The count goes from zero to one before the first notification; the second
                // arrives with the count still one, so only one TrackCountChanged line is
                // expected.
                host.Vegas.Project.Tracks.Add(new Track());
                host.Vegas.RaiseTrackCountChanged();
                host.Vegas.RaiseTrackCountChanged();

                Assert.Equal(new[] { "TrackCountChanged" }, host.LinesAfter(opened));
            }
        }

        [Fact]
        public void TrackStateChangedIsHeldBackDuringPlayback()
        {
            using (Host host = new Host(Host.ProjectFile))
            {
                string[] opened = host.OpenPanel();

                // The TrackStateChanged raised between start and stop is expected not to be
                // listed; only the one raised after PlaybackStopped appears.
                host.Vegas.RaisePlaybackStarted();
                host.Vegas.RaiseTrackStateChanged();
                host.Vegas.RaisePlaybackStopped();
                host.Vegas.RaiseTrackStateChanged();

                Assert.Equal(new[] { "PlaybackStarted", "PlaybackStopped", "TrackStateChanged" }, host.LinesAfter(opened));
            }
        }

        [Fact]
        public void TrackEventStateChangedReportsCursorMovesAndCanBeSkippedOnce()
        {
            Vegas vegas = new Vegas();
            // Built without the window, so the machine reports only to the listeners below;
            // ApplicationLoaded starts it as ExtensionLoaded does.
            ExtensionStateMachine machine = MachineOnASavedProject(vegas);
            List<string> heard = new List<string>();
            machine.EventStateChanged += () => heard.Add("EventStateChanged");
            machine.EventCursorLocChanged += () => heard.Add("EventCursorLocChanged");
            machine.ApplicationLoaded();

            // The cursor is still at 0 ms, so only EventStateChanged is expected.
            vegas.RaiseTrackEventStateChanged();
            Assert.Equal(new[] { "EventStateChanged" }, heard);

            heard.Clear();
            // Moving the cursor from 0 to 1000 ms, which Timecode compares by value, adds
            // EventCursorLocChanged after EventStateChanged.
            vegas.Transport.CursorPosition = Timecode.FromMilliseconds(1000);
            vegas.RaiseTrackEventStateChanged();
            Assert.Equal(new[] { "EventStateChanged", "EventCursorLocChanged" }, heard);

            heard.Clear();
            // Only the first of the next two notifications is expected to be skipped; the second
            // gives one EventStateChanged, and the cursor, still at 1000 ms, adds no
            // EventCursorLocChanged.
            machine.IgnoreNextTrackEvent();
            vegas.RaiseTrackEventStateChanged();
            vegas.RaiseTrackEventStateChanged();
            Assert.Equal(new[] { "EventStateChanged" }, heard);
        }

        /// <summary> Builds the state machine on the host as the window does, with a saved project open. </summary>
        private static ExtensionStateMachine MachineOnASavedProject(Vegas vegas)
        {
            // Set before InitializeModule and the constructor, so the machine starts with a saved
            // project.
            vegas.Project.FilePath = Host.ProjectFile;
            new MyVegasExtensionModule().InitializeModule(vegas);
            return new ExtensionStateMachine(vegas);
        }

        [Fact]
        public void ProjectNotificationsWaitForALoadedProjectButAppActivatedDoesNot()
        {
            // An empty FilePath means no saved project, so project notifications before the
            // opening are expected to be dropped.
            using (Host host = new Host(""))
            {
                string[] opened = host.OpenPanel();

                // Of this first round only AppActivated is expected; after the opening all four
                // appear, the track event notifications listed as EventCountChanged and
                // EventTimeChanged.
                RaiseProjectNotifications(host.Vegas);
                host.Vegas.Project.FilePath = Host.ProjectFile;
                host.Vegas.RaiseProjectOpening();
                host.Vegas.RaiseProjectOpened();
                RaiseProjectNotifications(host.Vegas);

                Assert.Equal(new[] { "AppActivated", "ProjectOpening", "ProjectOpened", "AppActivated",
                    "MarkersChanged", "EventCountChanged", "EventTimeChanged" }, host.LinesAfter(opened));
            }
        }

        private static void RaiseProjectNotifications(Vegas vegas)
        {
            vegas.RaiseAppActivated();
            vegas.RaiseMarkersChanged();
            vegas.RaiseTrackEventCountChanged();
            vegas.RaiseTrackEventTimeChanged();
        }

        [Fact]
        public void ProjectOpenedAloneReplaysTheMissedOpening()
        {
            using (Host host = new Host(""))
            {
                string[] opened = host.OpenPanel();

                // ProjectOpened without a ProjectOpening first is expected to list both, opening
                // first.
                host.Vegas.Project.FilePath = Host.ProjectFile;
                host.Vegas.RaiseProjectOpened();

                Assert.Equal(new[] { "ProjectOpening", "ProjectOpened" }, host.LinesAfter(opened));
            }
        }

        [Fact]
        public void ClosingTheAppWindowWithNoProjectStillShutsDown()
        {
            using (Host host = new Host(""))
            {
                string[] opened = host.OpenPanel();

                // Even with no saved project, CloseAppWindow alone is expected to list Shutingdown
                // then Shutdown.
                host.Vegas.CloseAppWindow();

                Assert.Equal(new[] { "Shutingdown", "Shutdown" }, host.LinesAfter(opened));
            }
        }

        [Fact]
        public void PathQueriesNeedTheLoadedAppAndASavedProject()
        {
            Vegas vegas = new Vegas();
            ExtensionStateMachine machine = MachineOnASavedProject(vegas);

            // Before ApplicationLoaded the queries give empty strings and false, although the path
            // is set.
            Assert.Equal("", machine.ProjectDataPath);
            Assert.Equal("", machine.ProjectFileName);
            Assert.False(machine.IsProjectPathValid);

            machine.ApplicationLoaded();
            // Once loaded, the data path is the project file's folder and the file name is the
            // full path.
            Assert.Equal(Host.ProjectFolder, machine.ProjectDataPath);
            Assert.Equal(Host.ProjectFile, machine.ProjectFileName);
            Assert.True(machine.IsProjectPathValid);

            vegas.Project.FilePath = "";
            Assert.Equal("", machine.ProjectDataPath);
            Assert.Equal("", machine.ProjectFileName);
            Assert.False(machine.IsProjectPathValid);

            // A file is written in LocalUserAppDataPath first; reading AppDataPath, the parent of
            // that folder, is expected to leave it in place.
            string versionFile = Path.Combine(Application.LocalUserAppDataPath, "settings.xml");
            File.WriteAllText(versionFile, "");
            Assert.Equal(Directory.GetParent(Application.LocalUserAppDataPath).FullName, machine.AppDataPath);
            Assert.True(File.Exists(versionFile));
        }

        [Fact]
        public void ExternalToolsAreEqualOnlyWhenTitlePathAndVideoFlagMatch()
        {
            // Title (case-sensitive), path and video flag must all match; changing any one gives
            // false.
            ExternalTool tool = new ExternalTool("Encoder", "/usr/bin/encode", true);

            Assert.True(tool.Equals(new ExternalTool("Encoder", "/usr/bin/encode", true)));
            Assert.False(tool.Equals(new ExternalTool("encoder", "/usr/bin/encode", true)));
            Assert.False(tool.Equals(new ExternalTool("Encoder", "/usr/bin/other", true)));
            Assert.False(tool.Equals(new ExternalTool("Encoder", "/usr/bin/encode", false)));
        }

        [Fact]
        public void ExternalToolListSurvivesAnXmlRoundTrip()
        {
            List<ExternalTool> tools = new List<ExternalTool>
            {
                new ExternalTool("Encoder", "/usr/bin/encode", true),
                new ExternalTool("Audio", "/usr/bin/audio", false)
            };
            // The items read back must equal the originals in order, so Equals sees the same
            // title, path and flag after serialization.
            XmlSerializer serializer = new XmlSerializer(typeof(List<ExternalTool>));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, tools);

            List<ExternalTool> read = (List<ExternalTool>)serializer.Deserialize(new StringReader(writer.ToString()));

            Assert.Equal(2, read.Count);
            Assert.True(read[0].Equals(tools[0]));
            Assert.True(read[1].Equals(tools[1]));
        }
    }
}
