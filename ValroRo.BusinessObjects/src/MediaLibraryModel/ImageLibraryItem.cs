namespace ValroRo.BusinessObjects.MediaLibraryModel
{
    using System.Drawing;
    using System.Xml.Serialization;

    /// <summary>
    /// Adds the image dimensions as text and an in-memory thumbnail Image.
    /// </summary>
    public class ImageLibraryItem : LibraryItem
    {
        #region Properties

        public string ImageSize { get; set; }
        public Image Thumb { get; set; }

        #endregion Properties
    }
}
