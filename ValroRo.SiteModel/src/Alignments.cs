namespace ValroRo.SiteModel
{
    /// <summary>
    /// Alignement for x
    /// </summary>
    public enum Alignement_x
    {
        /// <summary>
        /// Horizontal placement in order left, center, right.
        /// </summary>
        left,
        center,
        right
    }

    /// <summary>
    /// Alignement for y
    /// </summary>
    public enum Alignement_y
    {
        /// <summary>
        /// Vertical placement in order top, center, bottom.
        /// </summary>
        top,
        center,
        bottom
    }
}
