/*
 * Loads the browser's toolbar and connection images by name from the embedded resource set through
 * one shared ResourceManager, fetching and casting again on every property read.
 */
namespace ElementBrowser.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// The images the browser takes from its own resources (Resources.resx).
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager resourceManager = new ResourceManager("ElementBrowser.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// GetObject gives null for a name missing from the set, so such a property returns null
        /// rather than throwing.
        /// </summary>
        internal static Bitmap stopEB5 => (Bitmap)resourceManager.GetObject("stopEB5");
        internal static Bitmap reload => (Bitmap)resourceManager.GetObject("reload");
        internal static Bitmap SecureConnection => (Bitmap)resourceManager.GetObject("SecureConnection");
        internal static Bitmap UnSecureConnection => (Bitmap)resourceManager.GetObject("UnSecureConnection");
    }
}
