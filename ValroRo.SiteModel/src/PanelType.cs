namespace ValroRo.SiteModel
{
    /// <summary>
    /// Panel type
    /// </summary>
    public enum PanelType
    {
        /// <summary>
        /// Gaps in values leave room for other kinds; simple is 0.
        /// </summary>
        simple,
        simple_contactform = 10,
        news = 100,
        news_blog = 110,
        gallery = 200,
        /// <summary>
        /// A new page's first panel (the left menu); written to XML by name like the others.
        /// </summary>
        leftMenu = 300,
        /// <summary>
        /// No type chosen yet.
        /// </summary>
        none = -1
    }
}
