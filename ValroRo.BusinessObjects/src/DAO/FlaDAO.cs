namespace ValroRo.BusinessObjects.DAO
{
    using System.IO;
    using ValroRo.SiteModel.projectsettings.xml;

    /// <summary>
    /// Locates a movie's .fla source and compiled .swf under the temporary root; subclasses give
    /// the names and folders.
    /// </summary>
    public class FlaDAO
    {
        #region Fields

        public virtual string FlaName
        {
            get
            {
                return string.Empty;
            }
        }
        public virtual string SwfName
        {
            get
            {
                return string.Empty;
            }
        }
        protected virtual string RelativeFlaPath
        {
            get
            {
                return string.Empty;
            }
        }
        protected virtual string RelativeSwfPath
        {
            get
            {
                return string.Empty;
            }
        }

        #endregion Fields

        #region Methods

        public string FullFlaPath(string _PathToTemporaryRoot)
        {
            return string.Format("{0}\\{1}\\{2}", _PathToTemporaryRoot, RelativeFlaPath, FlaName);
        }

        public string FullSwfPath(string _PathToTemporaryRoot)
        {
            return string.Format("{0}\\{1}\\{2}", _PathToTemporaryRoot, RelativeSwfPath, SwfName);
        }

        /// <summary>
        /// Returns the .fla path, while SetFile replaces the .swf, so the two point at different
        /// files.
        /// </summary>
        public virtual string GetFile(string _PathToTemporaryRoot)
        {
            return FullFlaPath(_PathToTemporaryRoot);
        }

        /// <summary>
        /// Overwrites the .swf and logs it. A missing source file is skipped with no error and no
        /// log entry.
        /// </summary>
        public virtual void SetFile(string filePath, string _PathToTemporaryRoot)
        {
            if (File.Exists(filePath))
            {
                File.Copy(filePath, FullSwfPath(_PathToTemporaryRoot), true);
                
			    log prjLog = DAOManager.logdao.Load(_PathToTemporaryRoot);
			    prjLog.files.Add(new projectFileInfo()
			    {
				    fileModification = System.DateTime.Now,
                    fileName = SwfName,
                    filePath = RelativeSwfPath
			    });
			    DAOManager.logdao.Save(prjLog, _PathToTemporaryRoot);
            }
        }

        #endregion Methods
    }
}
