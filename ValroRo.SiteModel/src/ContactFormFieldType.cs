namespace ValroRo.SiteModel
{
    /// <summary>
    /// Field type
    /// </summary>
    public enum ContactFormFieldType
    {
        /// <summary>
        /// common is 0 and email is 1.
        /// </summary>
        common, 
        email
    }
}
