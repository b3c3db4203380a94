namespace ValroRo.BusinessObjects.MediaLibraryModel
{
    using System.Drawing;
    using System.Xml.Serialization;

    /// <summary>
    /// Base for media library entries; Size is held as text, not as a number.
    /// </summary>
    public class LibraryItem
    {
        #region Properties

        public string Name { get; set; }
        public string Extension { get; set; }
        public string Size { get; set; }
        public bool Used { get; set; }

        #endregion Properties
    }
}
