namespace ValroRo.SiteModel
{
    /// <summary>
    /// Gallery image type
    /// </summary>
    public enum GalleryItemType
    {
        /// <summary>
        /// image, the second member, is the default in item_gallery_simple.
        /// </summary>
        picture,
        image
    }
}
