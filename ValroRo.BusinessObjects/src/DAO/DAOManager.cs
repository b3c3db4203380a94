namespace ValroRo.BusinessObjects.DAO
{
    /// <summary>
    /// Static access point for the DAOs. Each property builds its DAO on first use and returns that
    /// same instance afterwards.
    /// </summary>
    public class DAOManager
    {
        #region Fields
        /// <summary>
        /// These fields stay null until the matching property is first read.
        /// </summary>
        private static globaldao _globaldao = null;
        private static logdao _logdao = null;
        private static playlistdao _playlistdao = null;
        private static footerdao _footerdao = null;
        private static pagesdao _pagesdao = null;
        private static settingsdao _settingsdao = null;
        private static panelcontentdao _panelcontentdao = null;
        private static LibraryDAO _librarydao = null;
        private static PreloaderDAO _preloaderdao = null;
        #endregion Fields

        #region Properties
        public static globaldao globaldao
        {
            get
            {
                if (_globaldao == null)
                {
                    _globaldao = new globaldao();
                }
                return _globaldao;
            }
        }

        /// <summary>
        /// CommonDAO.Save, FlaDAO.SetFile and globaldao.Save also use this log DAO to record
        /// changed files.
        /// </summary>
        public static logdao logdao
        {
            get
            {
                if (_logdao == null)
                {
                    _logdao = new logdao();
                }
                return _logdao;
            }
        }

        public static playlistdao playlistdao
        {
            get
            {
                if (_playlistdao == null)
                {
                    _playlistdao = new playlistdao();
                }
                return _playlistdao;
            }
        }

        public static footerdao footerdao
        {
            get
            {
                if (_footerdao == null)
                {
                    _footerdao = new footerdao();
                }
                return _footerdao;
            }
        }

        public static pagesdao pagesdao
        {
            get
            {
                if (_pagesdao == null)
                {
                    _pagesdao = new pagesdao();
                }
                return _pagesdao;
            }
        }

        public static settingsdao settingsdao
        {
            get
            {
                if (_settingsdao == null)
                {
                    _settingsdao = new settingsdao();
                }
                return _settingsdao;
            }
        }

        public static panelcontentdao panelcontentdao
        {
            get
            {
                if (_panelcontentdao == null)
                {
                    _panelcontentdao = new panelcontentdao();
                }
                return _panelcontentdao;
            }
        }

        public static LibraryDAO librarydao
        {
            get
            {
                if (_librarydao == null)
                {
                    _librarydao = new LibraryDAO();
                }
                return _librarydao;
            }
        }

        public static PreloaderDAO preloaderdao
        {
            get
            {
                if (_preloaderdao == null)
                {
                    _preloaderdao = new PreloaderDAO();
                }
                return _preloaderdao;
            }
        }
        #endregion Properties
    }
}
