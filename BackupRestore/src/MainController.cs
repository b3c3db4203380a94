/*
 * Runs the Backup/Restore wizard as a host plugin. Open attaches three handlers before showing the
 * wizard modally. Two handlers cancel a finish event on bad input, and one opens a chosen backup
 * into the shared SingletonManager.Project and copies its database and FTP settings into the
 * event. After OK, backup or restore works on that same shared project through
 * ProjectManipulateMediator, and OnPluginClose runs either way.
 */
using System.IO;
using ValroRo.PluginBase;
using ValroRo.UICore;
using System.Windows.Forms;
using ValroRo.Mediators;

namespace BackupRestore
{
    public class MainController:Plugin
    {
        public override string PluginName
        {
            get { return "Backup/Restore"; }
        }

        public override string PluginVersion
        {
            get { return "1.0.0"; }
        }

        public override string HostVersion
        {
            get { return "1.0.0"; }
        }

        public override string formCaption
        {
            get { return PluginName; }
        }

        public override string buttonCaption
        {
            get { return PluginName; }
        }

        public override int SortOrder
        {
            get { return 2; }
        }

        public override System.Drawing.Image smallImage
        {
            // The small image reuses the large one, so both sizes show the same resource.
            get { return largeImage; }
        }

        public override System.Drawing.Image largeImage
        {
            get { return Properties.Resources.restore; }
        }

        #region IPlugin Members

        /// <summary>
        /// regNum is passed only to the restore upload, and the wizard is disposed when the using
        /// block ends, after OnPluginClose.
        /// </summary>
        public override void Open(string hardwareId, string regNum, Control parentControl)
        {
            using (IMainView wnd = new MainView())
            {
                wnd.Caption = "Backup/Restore wizard";
                // Both checks run independently, so a missing project file and an empty backup
                // name each show their own message, and either sets Canceled.
                wnd.finishBackup += delegate(object sender, FinishBackupEventArgs e)
                { 
                    if (!File.Exists(e.BackupSettings.ProjectFileName))
                    {
                        MessageBox.Show(string.Format("File not exsits:{0}", e.BackupSettings.ProjectFileName), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        e.Canceled = true;
                    }

                    if (e.BackupSettings.BackupFileName == string.Empty)
                    {
                        MessageBox.Show(string.Format("Choose backup file name"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        e.Canceled = true;
                    }
                };
                wnd.finishRestore += delegate(object sender, FinishRestoreEventArgs e)
                { 
                    if (!File.Exists(e.InstallSettings.FileName))
                    {
                        e.Canceled = true;
                        MessageBox.Show(string.Format("File not exists: {0}", e.InstallSettings.FileName),
                            "Error",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                };
                wnd.fileSelected += delegate(object sender, BackupFileSlectedEventArgs e)
                {
                    // The backup is opened into the shared SingletonManager.Project, the same
                    // object the Restore branch later uploads.
                    if (ProjectManipulateMediator.OpenProject(SingletonManager.Project, e.BackupFileName))
                    {
                        e.databasesettings = SingletonManager.Project.settings.databasesettings;
                        e.ftpsettings = SingletonManager.Project.settings.ftpsettings;
                    }
                    else
                    {
                        MessageBox.Show(string.Format("Error while open project file {0}", e.BackupFileName),
                            "Error",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                };

                // The cast requires the view to be a Form; ShowDialog blocks until the wizard
                // closes, and any result other than OK skips both actions.
                if ((wnd as System.Windows.Forms.Form).ShowDialog() == DialogResult.OK)
                {
                    switch (wnd.State.CurrentAction)
                    { 
                        case CurrentAction.Backup:
                        {
                            // Each failing step shows the same message and breaks out of the
                            // switch, so later steps are skipped.
                            if (!ProjectManipulateMediator.OpenProject(SingletonManager.Project, 
                                wnd.State.BackupSettings.ProjectFileName))
                            {
                                MessageBox.Show("Process interrupted.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            }

                            // The && short-circuits, so the database is downloaded only when
                            // SyncDatabase is set.
                            if (wnd.State.BackupSettings.SyncDatabase &&
                                !ProjectManipulateMediator.DownloadDBBackup(SingletonManager.Project))
                            {
                                MessageBox.Show("Process interrupted.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            }

                            // SaveProject takes only the project, so the backup name is set on it
                            // first; the shared project keeps that name afterwards.
                            SingletonManager.Project.ProjectFileName = wnd.State.BackupSettings.BackupFileName;
                            if (!ProjectManipulateMediator.SaveProject(SingletonManager.Project))
                            {
                                MessageBox.Show("Process interrupted.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            }

                            MessageBox.Show("Creating backup complete.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break; 
                        }
                        case CurrentAction.Restore:
                        {
                            // Uploads whatever the shared project holds now, such as a file opened
                            // by the fileSelected handler; success shows no message here.
                            if (!ProjectManipulateMediator.UploadProject(SingletonManager.Project, false,
                                 regNum))
                            {
                                MessageBox.Show("Process interrupted.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }

                            break; 
                        }
                    }

                    
                }

                // Runs whether or not the dialog returned OK and whether any step failed.
                OnPluginClose();
            }
        }
        #endregion
    }
}
