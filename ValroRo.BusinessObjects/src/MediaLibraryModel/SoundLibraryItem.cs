namespace ValroRo.BusinessObjects.MediaLibraryModel
{
    using System.Xml.Serialization;

    /// <summary>
    /// Adds nothing; the type alone marks a sound entry.
    /// </summary>
    public class SoundLibraryItem : LibraryItem
    {
    }
}
