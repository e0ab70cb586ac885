using System;
using System.ComponentModel;
using System.Windows.Forms;
using Sony.Vegas;

namespace VegasExtensionTemplate
{
    public class ExternalTool
    {
        // MEMBER VARIABLES
        private string _title;		// Name displayed in list of external tools in the FileRenderAs dialog
        private string _path;		// Path to external rendering software (not nec. command line)
        private bool _isVideoTool;		// Whether tool used to encode video (or only audio)

        // PROPERTIES
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }
        public bool VideoTool
        {
            get { return _isVideoTool; }
            set { _isVideoTool = value; }
        }

        // CONSTRUCTOR
        public ExternalTool(string name, string path, bool state)
        {
            // Assigning through the properties keeps any future property logic in effect during
            // construction.
            Title = name;
            Path = path;
            VideoTool = state;
        }

        // METHODS
        // Check whether passed method have same component values
        public bool Equals(ExternalTool other)
        {
            bool areEqual = false;
            // Title and Path are compared with string.Equals, so the match is case-sensitive and
            // ordinal. A null other, or a null Title or Path on either side, throws instead of
            // returning false.
            if ((other.Title.Equals(Title)) && (other.Path.Equals(Path)) && (other.VideoTool == VideoTool))
            {
                areEqual = true;
            }
            return areEqual;
        }

        // Required default constructor for XML serialization
        public ExternalTool() { }

        // We need this so the combobox doesn't display the fully namespace-qualified
        // name of this object when we bind a list to it.
        public string DisplayName
        {
            // The list control shows this value, so an entry whose Title is null or empty appears
            // blank.
            get { return Title; }
        }
    }
}
