using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using Sony.Vegas;

namespace VegasExtensionTemplate
{
    /// <summary>
    /// Dock panel that hosts ExtensionWindow. The name passed to the base constructor must match
    /// the string the command module uses with FindDockView, ActivateDockView and LoadDockView.
    /// </summary>
    public class MyVegasExtension : Sony.Vegas.DockableControl
    {
        #region Constructor

        private ExtensionWindow ctlWnd = null;
        public MyVegasExtension()
            : base("MyVegasExtension")
        {
            DisplayName = "My Vegas Extension";
            SetStyle(ControlStyles.ContainerControl, true);
            AutoScroll = true;
            // Lets the host remember where the panel was docked or floated between sessions.
            PersistDockWindowState = true;
        }
        public override DockWindowStyle DefaultDockWindowStyle
        {
            get
            {
                return DockWindowStyle.Floating;
            }
        }
        public override Size DefaultFloatingSize
        {
            get
            {
                return new Size(700, 450);
            }
        }
        #endregion
        /// <summary>
        /// The child window is created here rather than in the constructor, so OnLoaded,
        /// OnAppWindowClosing and OnClosing rely on OnLoad having run first.
        /// </summary>
        protected override void OnLoad(EventArgs args)
        {
            ctlWnd = new ExtensionWindow();
            ctlWnd.Dock = DockStyle.Fill;
            Controls.Add(ctlWnd);
        }
        protected override void OnLoaded(EventArgs args)
        {
            base.OnLoaded(args);
            // Runs after the base handler, so the window is told only once the panel has finished
            // loading.
            ctlWnd.ExtensionLoaded();
        }
        protected override void OnAppWindowClosing(System.ComponentModel.CancelEventArgs args)
        {
            // This event is needed for Extensions to take necessary precautions 
            // before the main app window closes. This is the only guaranteed event
            // fired before the closing sequence begins
            base.OnAppWindowClosing(args);
            // Both closing paths call ExtensionClosing, so it may run twice and should tolerate a
            // repeat call.
            ctlWnd.ExtensionClosing();
        }
        protected override void OnClosing(CancelEventArgs args)
        {
            // This event is fired when your Dock View is closed using the Window menu
            // It is not gauranteed to execute when the main app is closed. Use OnAppWindowClosing instead
            base.OnClosing(args);
            ctlWnd.ExtensionClosing();
        }
    }

    /// <summary>
    /// Adds the View menu command that opens or reveals the panel.
    /// </summary>
    public class MyVegasExtensionModule : Sony.Vegas.ICustomCommandModule
    {
        string path = "";
        protected Vegas myVegas = null;

        public void InitializeModule(Vegas vegas)
        {
            // save off our vegas object
            myVegas = vegas;
            Globals.myVegas = vegas;
        }

        private CustomCommand MyVegasExtensionCommand =
        new CustomCommand(CommandCategory.View,
            "MyVegasExtension");
        /// <summary>
        /// Each call subscribes the handlers again; if the host calls this more than once, every
        /// handler fires once per call.
        /// </summary>
        public System.Collections.ICollection GetCustomCommands()
        {
            MyVegasExtensionCommand.MenuPopup +=
            new EventHandler(
                HandleMyVegasExtensionCmdMenuPopup);
            MyVegasExtensionCommand.Invoked +=
            new EventHandler(HandleMyVegasExtensionCmdInvoked);

            // Your extension should always set the DisplayName to something meaningful.
            // At run time you can modify this value, perhaps based on the value of a
            // custom property. 
            MyVegasExtensionCommand.DisplayName = "MyVegasExtension";

            // Your extension should always set the Menu Item Name to something meaningful.
            // At run time you can modify this value, perhaps based on the value of a
            // custom property.
            MyVegasExtensionCommand.MenuItemName = "MyVegasExtension";

            // The icon is expected beside the extension assembly, under this exact file name.
            path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\VegasExtensionTemplate.png";
            MyVegasExtensionCommand.IconFile = path;

            return new CustomCommand[] { MyVegasExtensionCommand };
        }

        private void HandleMyVegasExtensionCmdMenuPopup(object sender, EventArgs args)
        {
            CustomCommand ourCommand = (CustomCommand)sender;
            // The menu check mark shows whether the panel is currently open.
            ourCommand.Checked = myVegas.FindDockView("MyVegasExtension");
        }

        private void HandleMyVegasExtensionCmdInvoked(object sender, EventArgs args)
        {
            // ActivateDockView returns false when no panel by that name exists, and only then is a
            // new one created, so there is never more than one.
            if (!myVegas.ActivateDockView("MyVegasExtension"))
            {
                // This dock-able control was not initialized (or has been closed)
                MyVegasExtension docView = new MyVegasExtension();
                docView.AutoLoadCommand = this.MyVegasExtensionCommand;
                myVegas.LoadDockView(docView);
            }
        }
    }
}
