namespace ValroRo.BusinessObjects.DAO
{
    using ValroRo.SiteModel.footer.xml;

    /// <summary>
    /// Reads and saves bin\data\footer.xml under the temporary root.
    /// </summary>
    public class footerdao : CommonDAO<footer>
    {
        #region Fields

        protected override string fileName
        {
            get
            {
                return "footer.xml";
            }
        }

        #endregion Fields
    }
}
