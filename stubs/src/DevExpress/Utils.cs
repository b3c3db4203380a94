// Stands in for DevExpress.Utils (appearance settings and image collections), which can't be had here.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>Font and back colour of a control, applied to it once the matching Options flag is on.</summary>
    public class AppearanceObject
    {
        private readonly Control owner;
        private Color backColor = Color.Empty;
        private Font font;

        public AppearanceObject(Control owner)
        {
            this.owner = owner;
            Options = new AppearanceOptions(this);
        }

        public Color BackColor { get { return backColor; } set { backColor = value; Apply(); } }
        public Font Font { get { return font; } set { font = value; Apply(); } }
        public AppearanceOptions Options { get; }

        internal void Apply()
        {
            if (owner == null) return;
            if (Options.UseBackColor) owner.BackColor = backColor;
            if (Options.UseFont && font != null) owner.Font = font;
        }
    }

    public class AppearanceOptions
    {
        private readonly AppearanceObject appearance;
        private bool useBackColor, useFont;

        internal AppearanceOptions(AppearanceObject appearance)
        {
            this.appearance = appearance;
        }

        public bool UseBackColor { get { return useBackColor; } set { useBackColor = value; appearance.Apply(); } }
        public bool UseFont { get { return useFont; } set { useFont = value; appearance.Apply(); } }
    }

    /// <summary>
    /// The images of an ImageCollection as a resource: a horizontal strip of square images (each as wide
    /// as the strip is high) in any format System.Drawing reads. In a .resx it is a file reference,
    /// e.g. value "icons.png;DevExpress.Utils.ImageCollectionStreamer, Stubs".
    /// </summary>
    public class ImageCollectionStreamer
    {
        public ImageCollectionStreamer(Stream stream)
        {
            using (Bitmap strip = new Bitmap(stream))
            {
                int side = strip.Height;
                ImageSize = new Size(side, side);
                Images = new Image[side > 0 ? strip.Width / side : 0];
                for (int i = 0; i < Images.Length; i++)
                    Images[i] = strip.Clone(new Rectangle(i * side, 0, side, side), strip.PixelFormat);
            }
        }

        public Size ImageSize { get; }
        public Image[] Images { get; }
    }

    /// <summary>Images of an ImageCollection; naming an index past the end adds blank images up to it.</summary>
    public class Images
    {
        internal readonly ImageList List = new ImageList { ColorDepth = ColorDepth.Depth32Bit };

        public int Count { get { return List.Images.Count; } }
        public Image this[int index] { get { return index >= 0 && index < Count ? List.Images[index] : null; } }

        public void SetKeyName(int index, string name)
        {
            while (List.Images.Count <= index)
                List.Images.Add(new Bitmap(List.ImageSize.Width, List.ImageSize.Height));
            List.Images.SetKeyName(index, name);
        }
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection(IContainer container)
        {
            container?.Add(this);
        }

        public Images Images { get; } = new Images();

        /// <summary>A missing resource (null) leaves the collection empty.</summary>
        public ImageCollectionStreamer ImageStream
        {
            set
            {
                Images.List.Images.Clear();
                if (value == null) return;
                Images.List.ImageSize = value.ImageSize;
                Images.List.Images.AddRange(value.Images);
            }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Images.List.Dispose();
            base.Dispose(disposing);
        }
    }
}
