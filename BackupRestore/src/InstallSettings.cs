/*
 * Restore options: database and FTP settings from the project schema types, whether to restore the
 * database, and the backup file path, which must exist to finish.
 */
using ValroRo.SiteModel.projectsettings.xml;

namespace BackupRestore
{
    public class InstallSettings
    {
        public databasesettings databasesettings 
        { 
            get; 
            set; 
        }
        
        public ftpsettings ftpsettings 
        { 
            get; 
            set; 
        }

        public bool RestoreDataBase
        {
            get;
            set;
        }

        public string FileName
        {
            get;
            set;
        }
    }
}
