/*
 * These tests drive the extension module through a hand-driven Vegas instance and a Host wrapper
 * that opens the panel and returns the lines it has logged. Most tests open the panel first, keep
 * those lines, then raise project events by hand and compare only the lines that come after with
 * the expected order. Each Host is disposed at the end of its test, and the static Host.Windows
 * list is used to count open panels.
 */
using System.IO;
using System.Linq;
using Sony.Vegas;
using Xunit;

namespace VegasExtensionTemplate.Tests
{
    public class ExtensionTests
    {
        [Fact]
        public void ModuleHandsBackTheViewCommandWithItsIcon()
        {
            Vegas vegas = new Vegas();
            MyVegasExtensionModule module = new MyVegasExtensionModule();
            module.InitializeModule(vegas);

            // Single fails the test unless exactly one command comes back, and Cast types each
            // item as CustomCommand first.
            CustomCommand command = module.GetCustomCommands().Cast<CustomCommand>().Single();

            Assert.Equal("MyVegasExtension", command.DisplayName);
            Assert.Equal("MyVegasExtension", command.MenuItemName);
            // Passing the path as the message makes a failure show which icon file is absent.
            Assert.True(File.Exists(command.IconFile), command.IconFile);
        }

        [Fact]
        public void CheckMarkFollowsThePanelAndInvokingAgainOpensNoSecondPanel()
        {
            // An empty path gives a host with no saved project, so no project lines exist before
            // the panel opens.
            using (Host host = new Host(""))
            {
                host.Command.RaiseMenuPopup();
                Assert.False(host.Command.Checked);

                host.Command.RaiseInvoked();
                host.Command.RaiseMenuPopup();
                Assert.True(host.Command.Checked);

                // Invoking again while the panel is open must leave exactly one window in
                // Host.Windows.
                host.Command.RaiseInvoked();
                Assert.Single(Host.Windows);
            }
        }

        [Fact]
        public void OpeningThePanelOnASavedProjectListsStartUpAndTheProject()
        {
            using (Host host = new Host(Host.ProjectFile))
            {
                Assert.Equal(new[] { "StartUp", "ProjectOpening", "ProjectOpened" }, host.OpenPanel());
            }
        }

        [Fact]
        public void ProjectSessionListsOpenTrackSaveAndClose()
        {
            using (Host host = new Host(""))
            {
                // Keeping these lines lets LinesAfter drop them, so the assertion below sees only
                // this session's lines.
                string[] opened = host.OpenPanel();

                host.Vegas.Project.FilePath = Host.ProjectFile;
                host.Vegas.RaiseProjectOpening();
                host.Vegas.RaiseProjectOpened();
                host.Vegas.Project.Tracks.Add(new Track());
                host.Vegas.RaiseTrackCountChanged();
                host.Vegas.RaiseProjectSaved();
                host.Vegas.RaiseProjectClosed();

                // The expected list holds this save line twice, followed by a closing line that
                // carries the same project folder.
                string saved = "ProjectSaved: " + Host.ProjectFolder;
                Assert.Equal(new[] { "ProjectOpening", "ProjectOpened", "TrackCountChanged", saved, saved,
                    "ProjectClosing: " + Host.ProjectFolder, "ProjectClosed" }, host.LinesAfter(opened));
            }
        }

        [Fact]
        public void ClosingTheAppWindowClosesTheProjectAndShutsDownOnce()
        {
            using (Host host = new Host(Host.ProjectFile))
            {
                string[] opened = host.OpenPanel();

                host.Vegas.CloseAppWindow();
                // The lines are taken before the panel window is closed, so closing it afterwards
                // cannot change them.
                string[] closed = host.LinesAfter(opened);
                Host.Windows.Single().Close();

                Assert.Equal(new[] { "ProjectSaved: " + Host.ProjectFolder, "Shutingdown",
                    "ProjectClosing: " + Host.ProjectFolder, "ProjectClosed", "Shutdown" }, closed);
                Assert.Empty(Host.Windows);
            }
        }

        [Fact]
        public void SavingANeverSavedProjectReportsItOpened()
        {
            using (Host host = new Host(""))
            {
                string[] opened = host.OpenPanel();

                host.Vegas.RaiseProjectOpening();
                host.Vegas.RaiseProjectOpened();
                // The path is set only after ProjectOpened, and the expected list has no save
                // line, yet the later track change must still appear.
                host.Vegas.Project.FilePath = Host.ProjectFile;
                host.Vegas.RaiseProjectSaved();
                host.Vegas.Project.Tracks.Add(new Track());
                host.Vegas.RaiseTrackCountChanged();

                Assert.Equal(new[] { "ProjectOpening", "ProjectOpened", "TrackCountChanged" }, host.LinesAfter(opened));
            }
        }
    }
}
