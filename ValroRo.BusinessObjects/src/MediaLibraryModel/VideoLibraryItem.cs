namespace ValroRo.BusinessObjects.MediaLibraryModel
{
    using System.Xml.Serialization;

    /// <summary>
    /// Adds nothing; the type alone marks a video entry.
    /// </summary>
    public class VideoLibraryItem : LibraryItem
    {
    }
}
