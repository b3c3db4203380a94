/*
 * Run opens the project into SingletonManager.Project through the mediator. Only on success does
 * it create the view, bind each present XML section and wire the command handlers. Each bound
 * section marks its caption with " *" on any property change. Save, Save As and browser refresh
 * write the project and then reset all captions to their plain text. Close guards unsaved changes
 * and disposes the view. View and Serial are the only state kept between calls.
 */
using System;
using System.Windows.Forms;
using System.IO;
using ValroRo.SiteModel;
using ValroRo.Mediators;
using ValroRo.UICore;
using ValroRo.UICore.OpenDialogVer2;
using ManageProject.Helpers;
using ValroRo.UICore.FileNameEditorView;
using ManageProject.Editors;
using System.ComponentModel;
using ValroRo.BusinessObjects;
using ManageProject.UI.Comments;

namespace ManageProject
{
    /// <summary>
    /// Opens a project into the shared Project, binds its XML sections to the editor view and
    /// handles save, upload and Flash asset commands.
    /// </summary>
    public class ProjectEditorController2 : IProjectEditorController
    {
        /// <summary>
        /// Set only when the project opened; otherwise it stays null, which Close checks before
        /// disposing.
        /// </summary>
        private IProjectEditorView View;
        /// <summary>
        /// Kept from Run and passed to both upload paths.
        /// </summary>
        private string Serial;

        #region IProjectEditorController Members

        public void Run(Control _parent, string _pathToProject, string _serial)
        {
            Serial = _serial;

            // On a failed open nothing is created or wired, and Run reports nothing to the caller.
            if (ProjectManipulateMediator.OpenProject(SingletonManager.Project, _pathToProject))
            {
                View = new ProjectEditorView();
                View.browser.DocumentTitleChanged += delegate(object sender, EventArgs e)
                {
                    // For a project file named "shop" and a page titled "Home", this shows
                    // "PROJECT [shop] / BROWSER TITLE: [Home]".
                    View.BrowserContainerTitle = String.Format("PROJECT [{0}] / BROWSER TITLE: [{1}]", Path.GetFileNameWithoutExtension(_pathToProject), View.browser.DocumentTitle);
                };

                View.BrowserContainerTitle = Path.GetFileNameWithoutExtension(_pathToProject);

                if (SingletonManager.Project.global != null)
                {
                    View.globalxml = SingletonManager.Project.global;
                    View.Caption_globalXML = "Global";
                    // The star is added on any property change and removed only when the save or
                    // refresh handlers reset the captions. These anonymous handlers are never
                    // unsubscribed.
                    SingletonManager.Project.global.PropertyChanged += delegate(object sender, PropertyChangedEventArgs e)
                      {
                          View.Caption_globalXML = "Global *";
                      };
                }
                else
                {
                    // A missing section gets a "no data" caption and no change handler.
                    View.Caption_globalXML = "Global - no data";
                }

                if (SingletonManager.Project.playlist != null)
                {
                    View.playlist = SingletonManager.Project.playlist;
                    View.Caption_playlistXML = "Playlist";
                    SingletonManager.Project.playlist.PropertyChanged += delegate(object sender, PropertyChangedEventArgs e)
                        {
                            View.Caption_playlistXML = "Playlist *";
                        };
                }
                else
                {
                    View.Caption_playlistXML = "Playlist - no data";
                }

                if (SingletonManager.Project.footer != null)
                {
                    View.footer = SingletonManager.Project.footer;
                    View.Caption_footerXML = "Footer";
                    SingletonManager.Project.footer.PropertyChanged += delegate(object sender, PropertyChangedEventArgs e)
                        {
                            View.Caption_footerXML = "Footer *";
                        };
                }
                else
                {
                    View.Caption_footerXML = "Footer - no data";
                }

                if (SingletonManager.Project.pages != null)
                {
                    View.pages = SingletonManager.Project.pages;
                    View.Caption_pagesXML = "Pages";
                    SingletonManager.Project.pages.PropertyChanged += delegate(object sender, PropertyChangedEventArgs e)
                        {
                            View.Caption_pagesXML = "Pages *";
                        };
                }
                else
                {
                    View.Caption_pagesXML = "Pages - no data";
                }

                // Settings has no "no data" branch, so a missing settings section leaves its
                // caption as the view had it.
                if (SingletonManager.Project.settings != null)
                {
                    View.project_settings = SingletonManager.Project.settings;
                    View.Caption_settingsXML = "Settings";
                    SingletonManager.Project.settings.PropertyChanged += delegate(object sender, PropertyChangedEventArgs e)
                        {
                            View.Caption_settingsXML = "Settings *";
                        };
                }

                View.ParentContainer = _parent;
                View.Save += new EventHandler(View_Save);
                View.SaveAs += new EventHandler(View_SaveAs);
                View.BrowserRefresh += new EventHandler(View_BrowserRefresh);
                View.Upload += new EventHandler(View_Upload);
                View.FullUpload += new EventHandler(View_FullUpload);
                View.GetNewComments += new EventHandler(View_GetNewComments);
                View.GetLibrary += new EventHandler<CancelEventArgs>(View_GetLibrary);
                View.GetPreloader += new EventHandler<CancelEventArgs>(View_GetPreloader);
                View.SetLibrary += new EventHandler<CancelEventArgs>(View_SetLibrary);
                View.SetPreloader += new EventHandler<CancelEventArgs>(View_SetPreloader);

                // Set last, after every section and handler is in place, so the index page is
                // shown once the editor is ready.
                View.BrowserURL = SingletonManager.Project.PathToIndexHTML;
            }
        }

        /// <summary>
        /// Stores the chosen swf path as the project preloader; closing the dialog sets e.Cancel to
        /// report that nothing changed.
        /// </summary>
        void View_SetPreloader(object sender, CancelEventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "swf files *.swf|*.swf";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    SingletonManager.Project.Preloader = dialog.FileName;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Same as View_SetPreloader, for the project library.
        /// </summary>
        void View_SetLibrary(object sender, CancelEventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "swf files *.swf|*.swf";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    SingletonManager.Project.Library = dialog.FileName;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Does nothing when the preloader file does not exist; a copy or dialog error is shown to
        /// the user and cancels the export.
        /// </summary>
        void View_GetPreloader(object sender, CancelEventArgs e)
        {
            try
            {
                if (File.Exists(SingletonManager.Project.Preloader))
                {
                    using (SaveFileDialog dialog = new SaveFileDialog())
                    {
                        // Copy overwrites an existing target, so the dialog's own overwrite prompt
                        // is the only confirmation.
                        dialog.FileName = "preloader.fla";
                        dialog.Filter = "*.fla|*.fla";

                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            File.Copy(SingletonManager.Project.Preloader, dialog.FileName, true);
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Exports the library like View_GetPreloader does the preloader: no library file means no
        /// dialog and no cancel, and any error is shown and cancels.
        /// </summary>
        void View_GetLibrary(object sender, CancelEventArgs e)
        {
            try
            {
                if (File.Exists(SingletonManager.Project.Library))
                {
                    using (SaveFileDialog dialog = new SaveFileDialog())
                    {
                        dialog.FileName = "library.fla";
                        dialog.Filter = "*.fla|*.fla";

                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            File.Copy(SingletonManager.Project.Library, dialog.FileName, true);
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        void View_GetNewComments(object sender, EventArgs e)
        {
            // GetNewPosts fills Project.NewComments; when it returns false nothing is shown.
            if (ProjectManipulateMediator.GetNewPosts(SingletonManager.Project))
            {
                // NewComments is null when the server's panel folder could not be listed.
                if (SingletonManager.Project.NewComments == null || SingletonManager.Project.NewComments.Count == 0)
                {
                    MessageBox.Show("No new comments.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                using (NewCommentsView commentsView = new NewCommentsView(SingletonManager.Project.NewComments))
                {
                    if (commentsView.ShowDialog() == DialogResult.OK)
                    {
                        // Only comments the user accepted in the dialog are applied, one at a
                        // time, and only after the dialog closes with OK.
                        foreach (CommentInfo comment in commentsView.AcceptedComments)
                        {
                            (SingletonManager.Project as Project).AcceptComment(comment);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Passes false as the second upload argument, while View_Upload passes true. This path
        /// skips the modified-files check, and any failed upload is reported as interrupted.
        /// </summary>
        void View_FullUpload(object sender, EventArgs e)
        {
            if (ProjectManipulateMediator.UploadProject(SingletonManager.Project, false, Serial))
            {
                MessageBox.Show("Upload complete.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("Upload interrupted.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        void View_Upload(object sender, EventArgs e)
        {
            // An upload runs only when the project reports modified files; otherwise the user is
            // told and nothing is sent.
            if (SingletonManager.Project.PresentModifiedFiles())
            {
                if (ProjectManipulateMediator.UploadProject(SingletonManager.Project, true, Serial))
                {
                    MessageBox.Show("Upload complete.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Upload interrupted.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show("No files were modified. Can't sync the template.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Writes the XMLs before setting BrowserURL again to the index page, and resets every
        /// caption, Developers too, whether or not anything changed.
        /// </summary>
        void View_BrowserRefresh(object sender, EventArgs e)
        {
            SingletonManager.Project.SaveXMLs();
            View.Caption_globalXML = "Global";
            View.Caption_playlistXML = "Playlist";
            View.Caption_footerXML = "Footer";
            View.Caption_pagesXML = "Pages";
            View.Caption_settingsXML = "Settings";
            View.Caption_developers = "Developers";
            (sender as IProjectEditorView).BrowserURL = SingletonManager.Project.PathToIndexHTML;
        }

        /// <summary>
        /// The new file name is set on the project before saving. A failed save keeps that name,
        /// and the captions keep their stars.
        /// </summary>
        void View_SaveAs(object sender, EventArgs e)
        {
            using (FancySaveFileDialog dialog = new FancySaveFileDialog())
            {
                dialog.FileExtension = ProjectManager.ProjectExt;
                dialog.InitialCatalog = ProjectManager.PathToProjects;
                dialog.Title = "Choose new project name";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    SingletonManager.Project.ProjectFileName = dialog.FileName;
                    // The snapshot is taken from the browser's current page before the save, so it
                    // is stored with the project.
                    SingletonManager.Project.AddSnapshot(WebBrowserHelper.takeSnapshot(View.browser));
                    if (ProjectManipulateMediator.SaveProject(SingletonManager.Project))
                    {
                        View.Caption_globalXML = "Global";
                        View.Caption_playlistXML = "Playlist";
                        View.Caption_footerXML = "Footer";
                        View.Caption_pagesXML = "Pages";
                        View.Caption_settingsXML = "Settings";
                        View.Caption_developers = "Developers";
                    }
                }
            }            
        }

        /// <summary>
        /// Captions lose their stars only when the save succeeds.
        /// </summary>
        void View_Save(object sender, EventArgs e)
        {
            SingletonManager.Project.AddSnapshot(WebBrowserHelper.takeSnapshot(View.browser));
            if (ProjectManipulateMediator.SaveProject(SingletonManager.Project))
            {
                View.Caption_globalXML = "Global";
                View.Caption_playlistXML = "Playlist";
                View.Caption_footerXML = "Footer";
                View.Caption_pagesXML = "Pages";
                View.Caption_settingsXML = "Settings";
                View.Caption_developers = "Developers";
            }
        }

        /// <summary>
        /// Returns false to keep the editor open: on Cancel, or on Yes when the save fails. No
        /// discards the changes. The view is disposed only on the true path.
        /// </summary>
        public bool Close()
        {
            if (SingletonManager.Project.Changed)
            {
                DialogResult result = MessageBox.Show("Project files was changed. Save all changes?", "Warning", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (result == DialogResult.Cancel)
                {
                    return false;
                }

                if (result == DialogResult.Yes && !ProjectManipulateMediator.SaveProject(SingletonManager.Project))
                {
                    return false;
                }
            }

            if (View != null)
            {
                View.Dispose();
            }
            return true;
        }
        #endregion
    }
}
