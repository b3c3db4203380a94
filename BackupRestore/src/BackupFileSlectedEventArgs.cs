/*
 * Carries the chosen backup file's name, along with its database and FTP settings, to handlers of
 * a file-selection event.
 */
using System;
using ValroRo.SiteModel.projectsettings.xml;

namespace BackupRestore
{
    public class BackupFileSlectedEventArgs : EventArgs
    {
        public string BackupFileName { get; set; }
        public databasesettings databasesettings { get; set; }
        public ftpsettings ftpsettings { get; set; }

        public BackupFileSlectedEventArgs()
        {
            
        }
    }
}
