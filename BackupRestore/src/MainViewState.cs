/*
 * Holds which action the main view performs and the install and backup settings it uses.
 */
namespace BackupRestore
{
    public enum CurrentAction
    {
        Backup = 1,
        /// <summary>
        /// Takes the value 2, following Backup.
        /// </summary>
        Restore
    }

    public class MainViewState
    {
        /// <summary>
        /// Starts in backup mode with new settings objects, so the properties begin non-null.
        /// </summary>
        public MainViewState()
        {
            CurrentAction = CurrentAction.Backup;
            InstallSettings = new InstallSettings();
            BackupSettings = new BackupSettings();
        }

        public CurrentAction CurrentAction { get; set; }

        public InstallSettings InstallSettings { get; set; }

        public BackupSettings BackupSettings { get; set; }
    }
}
