/*
 * Restore-finish event data; a handler sets Canceled when the chosen restore file does not exist.
 */
namespace BackupRestore
{
    public class FinishRestoreEventArgs : System.EventArgs
    {
        public bool Canceled
        {
            get;
            set;
        }

        public InstallSettings InstallSettings
        {
            get;
            set;
        }
    }
}
