namespace ValroRo.BusinessObjects.MediaLibraryModel
{
    using System.Xml.Serialization;

    /// <summary>
    /// Adds nothing; the type alone marks a Flash entry.
    /// </summary>
    public class FlashLibraryItem : LibraryItem
    {
    }
}
