/*
 * Backup choices: the project file to open, the file to save it under, and whether to download the
 * database.
 */
namespace BackupRestore
{
    public class BackupSettings
    {
        public string ProjectFileName 
        { 
            get; 
            set; 
        }

        public string BackupFileName 
        { 
            get; 
            set; 
        }

        public bool SyncDatabase
        {
            get;
            set;
        }
    }
}
