namespace ValroRo.BusinessObjects.DAO
{
    using ValroRo.SiteModel.projectsettings.xml;

    /// <summary>
    /// Fixed names and folders for the library movie.
    /// </summary>
    public class LibraryDAO : FlaDAO
    {
        #region Properties

        // Structure of RelativeFlaPath property of LibraryDAO class:
        // |
        // -temporaryRoot
        // --bin
        // --src
        // --fla <- here it is!
        public override string FlaName
        {
            get
            {
                return "library.fla";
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
                return "library.swf";
            }
        }
        /// <summary>
        /// The compiled file lands in &lt;root&gt;\bin\lib\library.swf, the folder PreloaderDAO
        /// also uses for preloader.swf.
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
