namespace ValroRo.BusinessObjects.DAO
{
    using System;
    using System.IO;
    using ValroRo.SiteModel.projectsettings.xml;

    /// <summary>
    /// Reads and writes one XML file of type T under &lt;root&gt;\bin\data, and records each save
    /// in the project log.
    /// </summary>
    public class CommonDAO<T> : ICommonDAO<T>
    {
        #region Fields

        /// <summary>
        /// Subclasses supply the file name; if it is left empty, the path ends at the data folder
        /// itself.
        /// </summary>
        protected virtual string fileName
        {
            get
            {
                return string.Empty;
            }
        }
        protected string RelativePath = "bin\\data";

        #endregion Fields

        #region Methods



        /// <summary>
        /// Example: root "C:\tmp\p" and "pages.xml" give "C:\tmp\p\bin\data\pages.xml".
        /// </summary>
        protected string FilePath(string _pathToTemporaryRoot)
        {
            return string.Format("{0}\\{1}\\{2}", _pathToTemporaryRoot, RelativePath, fileName);
        }

        public virtual T Load(string _pathToTemporaryRoot)
        {
            return (T)ObjectXMLSerializer<Object>.LoadAnyXML(typeof(T), FilePath(_pathToTemporaryRoot));
        }
        public virtual T Load(Stream _stream)
        {
            return (T) ObjectXMLSerializer<Object>.LoadAnyXML(typeof(T), _stream);
        }
        


        /// <summary>
        /// The file is written before the log entry is added, so a failed write leaves the log
        /// unchanged.
        /// </summary>
        public virtual void Save(T obj, string _pathToTemporaryRoot)
        {
            ObjectXMLSerializer<Object>.SaveAnyXML(obj, FilePath(_pathToTemporaryRoot));

			log prjLog = DAOManager.logdao.Load(_pathToTemporaryRoot);
			prjLog.files.Add(new projectFileInfo()
			{
				fileModification = System.DateTime.Now,
				fileName = fileName,
				filePath = RelativePath
			});
			DAOManager.logdao.Save(prjLog, _pathToTemporaryRoot);
        }

        public virtual string GetPlainText(string _pathToTemporaryRoot)
        {
            StreamReader sr = new StreamReader(FilePath(_pathToTemporaryRoot));
            string _result = sr.ReadToEnd();
            sr.Close();
            return _result;
        }

        #endregion Methods
    }
}
