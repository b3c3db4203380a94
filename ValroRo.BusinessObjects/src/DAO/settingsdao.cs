namespace ValroRo.BusinessObjects.DAO
{
    using System;
    using ValroRo.SiteModel.projectsettings.xml;

    /// <summary>
    /// Settings live in bin\data\settings.xml under the temporary root.
    /// </summary>
    public class settingsdao : CommonDAO<project_settings>
    {
        #region Fields

        protected override string fileName
        {
            get
            {
                return "settings.xml";
            }
        }

        #endregion Fields

        #region Methods



        /// <summary>
        /// Only writes settings.xml; unlike the base Save, it adds no entry to the project log.
        /// </summary>
        public override void Save(project_settings obj, string _pathToTemporaryRoot)
        {
            // To except SettingFileLog modification
            ObjectXMLSerializer<Object>.SaveAnyXML(obj, FilePath(_pathToTemporaryRoot));
        }


        #endregion Methods
    }
}
