// A plain stand-in for the host editor's API: the dockable panel base class, as far as the
// extension uses it. The host's own docking is not rebuilt; Vegas.LoadDockView floats the panel.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Sony.Vegas
{
    public enum DockWindowStyle
    {
        Floating
    }

    /// <summary>
    /// A panel that the host shows; the name given to the constructor is the one the host finds
    /// it by.
    /// </summary>
    public class DockableControl : UserControl
    {
        public DockableControl(string name)
        {
            DockViewName = name;
        }

        internal string DockViewName { get; }
        public string DisplayName { get; set; }
        public bool PersistDockWindowState { get; set; }
        public CustomCommand AutoLoadCommand { get; set; }

        public virtual DockWindowStyle DefaultDockWindowStyle
        {
            get { return DockWindowStyle.Floating; }
        }

        public virtual Size DefaultFloatingSize
        {
            get { return new Size(300, 200); }
        }

        /// <summary> Called by the host once the panel is shown. </summary>
        protected internal virtual void OnLoaded(EventArgs args)
        {
        }

        /// <summary> Called by the host before its main window closes. </summary>
        protected internal virtual void OnAppWindowClosing(CancelEventArgs args)
        {
        }

        /// <summary> Called by the host when the panel's window closes; a cancel keeps it open. </summary>
        protected internal virtual void OnClosing(CancelEventArgs args)
        {
        }
    }
}
