/*
 * Reports a finished backup: whether it was canceled, and the settings it ran with.
 */
using System;

namespace BackupRestore
{
    public class FinishBackupEventArgs : EventArgs
    {
        public bool Canceled { get; set; }

        public BackupSettings BackupSettings { get; set; }

        public FinishBackupEventArgs()
        {
            
        }
    }
}
