namespace BackupRestore.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// Images of the plugin (Resources.resx): the button image.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("BackupRestore.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static Bitmap restore { get { return (Bitmap)ResourceManager.GetObject("restore"); } }
    }
}
