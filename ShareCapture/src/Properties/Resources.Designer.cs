namespace ShareCapture.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// Typed access to the images of Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("ShareCapture.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static Bitmap checkupdates { get { return (Bitmap)ResourceManager.GetObject("checkupdates"); } }
        internal static Bitmap help { get { return (Bitmap)ResourceManager.GetObject("help"); } }
        internal static Bitmap options { get { return (Bitmap)ResourceManager.GetObject("options"); } }
        internal static Bitmap quit { get { return (Bitmap)ResourceManager.GetObject("quit"); } }
        internal static Bitmap _bravalor_logo { get { return (Bitmap)ResourceManager.GetObject("_bravalor_logo"); } }
        internal static Bitmap sharecapture { get { return (Bitmap)ResourceManager.GetObject("sharecapture"); } }
    }
}
