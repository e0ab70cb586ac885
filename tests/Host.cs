using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Sony.Vegas;
using VegasExtensionTemplate;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VegasExtensionTemplate.Tests
{
    /// <summary>
    /// Plays the host's part as the editor joins the extension: the stand-in Vegas, the module,
    /// its command, and the panel's window with the ExtensionWindow's list.
    /// </summary>
    internal sealed class Host : IDisposable
    {
        public static readonly string ProjectFolder = Path.Combine(Path.GetTempPath(), "Work");
        public static readonly string ProjectFile = Path.Combine(ProjectFolder, "film.veg");

        public readonly Vegas Vegas = new Vegas();
        public readonly CustomCommand Command;

        public Host(string projectFile)
        {
            Vegas.Project.FilePath = projectFile;
            MyVegasExtensionModule module = new MyVegasExtensionModule();
            module.InitializeModule(Vegas);
            Command = module.GetCustomCommands().Cast<CustomCommand>().Single();
        }

        public static Form[] Windows
        {
            get { return Application.OpenForms.Cast<Form>().ToArray(); }
        }

        /// <summary> The lines of the ExtensionWindow's list in the one open panel. </summary>
        public string[] Lines
        {
            get
            {
                Control extensionWindow = Windows.Single().Controls[0].Controls[0];
                return ((ListBox)extensionWindow.Controls[0]).Items.Cast<string>().ToArray();
            }
        }

        /// <summary> Opens the panel and returns what it lists once loaded. </summary>
        public string[] OpenPanel()
        {
            Command.RaiseInvoked();
            return Lines;
        }

        /// <summary> The lines listed since the panel was opened with the given lines. </summary>
        public string[] LinesAfter(string[] earlier)
        {
            return Lines.Skip(earlier.Length).ToArray();
        }

        public void Dispose()
        {
            foreach (Form window in Windows)
                window.Close();
        }
    }
}
