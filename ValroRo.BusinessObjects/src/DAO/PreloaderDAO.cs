namespace ValroRo.BusinessObjects.DAO
{
    using ValroRo.SiteModel.projectsettings.xml;

    /// <summary>
    /// Fixed names and folders for the preloader movie.
    /// </summary>
    public class PreloaderDAO : FlaDAO
    {
        #region Properties

        // Structure of RelativeFlaPath property of PreloaderDAO class:
        // |
        // -temporaryRoot
        // --bin
        // --src
        // --fla <- here it is!
        public override string FlaName
        {
            get
            {
                return "preloader.fla";
            }
        }
        protected override string RelativeFlaPath
        {
            get
            {
                return "fla";
            }
        }
        public override string SwfName
        {
            get
            {
                return "preloader.swf";
            }
        }
        /// <summary>
        /// The compiled file lands in &lt;root&gt;\bin\lib\preloader.swf, the folder LibraryDAO
        /// also uses for library.swf.
        /// </summary>
        protected override string RelativeSwfPath
        {
            get
            {
                return "bin\\lib";
            }
        }

        #endregion Properties
    }
}
