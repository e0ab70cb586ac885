/*
 * Shares one Vegas application object through a static field.
 */
using Sony.Vegas;

namespace VegasExtensionTemplate
{
    public static class Globals
    {
        /// <summary>
        /// Stays null until the command module's InitializeModule assigns it.
        /// </summary>
        public static Vegas myVegas = null;
    }
}
