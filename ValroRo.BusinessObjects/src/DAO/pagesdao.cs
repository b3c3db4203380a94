namespace ValroRo.BusinessObjects.DAO
{
    using ValroRo.SiteModel.pages.xml;

    public class pagesdao : CommonDAO<pages>
    {
        #region Fields

        protected override string fileName
        {
            get
            {
                return "pages.xml";
            }
        }

        #endregion Fields

        #region Methods



        /// <summary>
        /// Adds nothing to the base: it writes pages.xml and adds a log entry.
        /// </summary>
        public override void Save(pages obj, string _pathToTemporaryRoot)
        {
            base.Save(obj, _pathToTemporaryRoot);
            
        }


        #endregion Methods
    }
}
