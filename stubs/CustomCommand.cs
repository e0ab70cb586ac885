// A plain stand-in for the host editor's API: the custom command module and its menu command,
// with RaiseMenuPopup and RaiseInvoked through which the host's part drives the command.
using System;
using System.Collections;

namespace Sony.Vegas
{
    public enum CommandCategory
    {
        View
    }

    /// <summary>
    /// A module the host creates, initializes and asks for its commands.
    /// </summary>
    public interface ICustomCommandModule
    {
        void InitializeModule(Vegas vegas);
        ICollection GetCustomCommands();
    }

    /// <summary>
    /// A menu command the host shows in the category's menu.
    /// </summary>
    public class CustomCommand
    {
        public CustomCommand(CommandCategory category, string name)
        {
        }

        public string DisplayName { get; set; }
        public string MenuItemName { get; set; }
        public string IconFile { get; set; }
        public bool Checked { get; set; }

        public event EventHandler MenuPopup;
        public event EventHandler Invoked;

        /// <summary> The menu that holds the command opens. </summary>
        public void RaiseMenuPopup()
        {
            if (MenuPopup != null)
                MenuPopup.Invoke(this, EventArgs.Empty);
        }

        /// <summary> The user chose the command. </summary>
        public void RaiseInvoked()
        {
            if (Invoked != null)
                Invoked.Invoke(this, EventArgs.Empty);
        }
    }
}
