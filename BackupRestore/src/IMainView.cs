/*
 * Contract for a main window that raises events when a backup or restore finishes or a file is
 * chosen.
 */
using System;

namespace BackupRestore
{
    public interface IMainView : IDisposable
    {
        string Caption { set; }

        MainViewState State { get; set; }

        event EventHandler<FinishBackupEventArgs> finishBackup;

        event EventHandler<FinishRestoreEventArgs> finishRestore;

      event EventHandler<BackupFileSlectedEventArgs> fileSelected;
    }
}
