namespace ManageProject.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// Images of the plugin (Resources.resx): the button image, the pages editor's command images and
    /// the page layout previews read by name through ResourceManager.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("ManageProject.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static Bitmap manage { get { return (Bitmap)ResourceManager.GetObject("manage"); } }
        internal static Bitmap add { get { return (Bitmap)ResourceManager.GetObject("add"); } }
        internal static Bitmap remove { get { return (Bitmap)ResourceManager.GetObject("remove"); } }
        internal static Bitmap edit { get { return (Bitmap)ResourceManager.GetObject("edit"); } }
        internal static Bitmap move_up { get { return (Bitmap)ResourceManager.GetObject("move_up"); } }
        internal static Bitmap move_down { get { return (Bitmap)ResourceManager.GetObject("move_down"); } }
    }
}
