namespace ValroRo.SiteModel
{
    /// <summary>
    /// Where should we place text block?
    /// </summary>
    public enum TextBlockPosition
    {
        /// <summary>
        /// top is 0 and the sample text block uses it.
        /// </summary>
        top,
        bottom
    }
}
