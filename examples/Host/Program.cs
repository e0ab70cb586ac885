using System;
using System.Windows.Forms;
using Sony.Vegas;
using VegasExtensionTemplate;

namespace Host
{
    /// <summary>
    /// Plays the host's part with the stand-in in stubs/: loads the extension, opens its panel
    /// from the View command, and, given a project file's path, plays one session on that project.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Vegas vegas = new Vegas();
            MyVegasExtensionModule module = new MyVegasExtensionModule();
            module.InitializeModule(vegas);
            foreach (CustomCommand command in module.GetCustomCommands())
            {
                command.RaiseMenuPopup();
                Console.WriteLine("{0} checked: {1}", command.MenuItemName, command.Checked);
                command.RaiseInvoked();
                command.RaiseMenuPopup();
                Console.WriteLine("{0} checked: {1}", command.MenuItemName, command.Checked);
            }

            if (args.Length > 0)
            {
                vegas.Project.FilePath = args[0];
                vegas.RaiseProjectOpening();
                vegas.RaiseProjectOpened();
                vegas.Project.Tracks.Add(new Track());
                vegas.RaiseTrackCountChanged();
                vegas.RaisePlaybackStarted();
                vegas.RaisePlaybackStopped();
                vegas.RaiseProjectSaved();
            }

            // Runs until the user closes the panel's window.
            Application.Run(Application.OpenForms[0]);
        }
    }
}
