namespace MediaLibrary.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// Images of the plugin (Resources.resx): the button image and the library view's command images.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("MediaLibrary.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static Bitmap media { get { return (Bitmap)ResourceManager.GetObject("media"); } }
        internal static Bitmap save { get { return (Bitmap)ResourceManager.GetObject("save"); } }
        internal static Bitmap brush4 { get { return (Bitmap)ResourceManager.GetObject("brush4"); } }
        internal static Bitmap remove { get { return (Bitmap)ResourceManager.GetObject("remove"); } }
        internal static Bitmap add { get { return (Bitmap)ResourceManager.GetObject("add"); } }
        internal static Bitmap media_stop_red { get { return (Bitmap)ResourceManager.GetObject("media_stop_red"); } }
        internal static Bitmap media_play_green { get { return (Bitmap)ResourceManager.GetObject("media_play_green"); } }
    }
}
