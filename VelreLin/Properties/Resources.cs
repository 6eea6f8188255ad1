/*
 * Loads the sidebar's two background bitmaps by name from the embedded resource set through one
 * shared ResourceManager; each read fetches the image again, and a name that is not in the set
 * gives null.
 */
namespace VelreLin.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// The sidebar's background images (Resources.resx).
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager resourceManager = new ResourceManager("VelreLin.Properties.Resources", typeof(Resources).Assembly);

        internal static Bitmap BookmarksGradWithDock => (Bitmap)resourceManager.GetObject("BookmarksGradWithDock");
        internal static Bitmap famouswhite => (Bitmap)resourceManager.GetObject("famouswhite");
    }
}
