namespace ValroRo.SiteModel
{
    /// <summary>
    /// Object has reference data
    /// </summary>
    public interface IHaveReference
    {
        /// <summary>
        /// Get of set reference
        /// </summary>
        string reference { get; set; }
    }
}
