namespace ValroRo.SiteModel
{

    /// <summary>
    /// Field size
    /// </summary>
    public enum ContactFormFieldSize
    {
        /// <summary>
        /// small is 0 and large is 1.
        /// </summary>
        small, 
        large
    }
}
