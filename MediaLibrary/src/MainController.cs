/*
 * Hosts the media library plugin. Open asks for a project file, opens it and its media through
 * ProjectManipulateMediator on the shared ProjectManager.Project, then builds MediaLibraryView2
 * and wires each view event to an anonymous handler. The handlers capture that project and view,
 * act through project members such as CopyAndRenameMedia, DeleteMedia and GetFileFromAssets, and
 * push project.MediaItems back into Datasource after a change. A hidden AxWindowsMediaPlayer kept
 * in a field plays sounds, and Close stops it before the base close runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AxWMPLib;
using MediaLibrary.Properties;
using ValroRo.BusinessObjects;
using ValroRo.BusinessObjects.MediaLibraryModel;
using ValroRo.Mediators;
using ValroRo.PluginBase;
using ValroRo.UICore.ImagePreviewer;
using ValroRo.UICore.OpenDialogVer2;

namespace MediaLibrary
{
    /// <summary>
    /// Plugin entry point. It opens a project, loads its media and shows them in MediaLibraryView2,
    /// answering the view's requests with the project's own members.
    /// </summary>
    public class MainController : Plugin
    {
        private AxWindowsMediaPlayer player;

        public override string PluginName
        {
            get { return "Media library"; }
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
            get { return 3; }
        }

        public override Image smallImage
        {
            get { return largeImage; }
        }

        public override Image largeImage
        {
            get { return Resources.media; }
        }

        public override bool Close()
        {
            // The player is still null when Open returned early after a cancelled or failed load,
            // so the stop is skipped then.
            if (player != null)
                player.Ctlcontrols.stop();
            return base.Close();
        }

        /// <summary>
        /// Cancelling the project choice, or a project or library that fails to load, closes the
        /// plugin.
        /// </summary>
        public override void Open(string hardwareId, string regNum, Control parentControl)
        {
            // This single shared instance is passed to every mediator call and captured by all the
            // handlers below.
            Project project = ProjectManager.Project;
            using (IOpenFileDialog fileDialog = new FancyOpenFileDialog())
            {
                fileDialog.Title = "Choose project";
                fileDialog.FileExtension = ProjectManager.ProjectExt;
                fileDialog.InitialCatalog = ProjectManager.PathToProjects;

                // The checks short-circuit: loading runs only after OK, and media are fetched only
                // when the project opened.
                if (fileDialog.ShowDialog() != DialogResult.OK
                    || !ProjectManipulateMediator.OpenProject(project, fileDialog.FileName)
                    || !ProjectManipulateMediator.GetProjectMedia(project))
                {
                    base.OnPluginClose();
                    return;
                }
            }

            // The view is used both through the interface and as a Control, so the casts below
            // expect MediaLibraryView2 to be a Control.
            IMediaLibraryView view = new MediaLibraryView2();
            // The sound player has no picture, so it stays hidden inside the view.
            player = new AxWindowsMediaPlayer() { Visible = false };
            (view as Control).Controls.Add(player);

            view.saveProject += delegate(object sender, EventArgs e)
            {
                if (!ProjectManipulateMediator.SaveProject(project))
                    MessageBox.Show("Error while saving project.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            };
            view.addItems += delegate(object sender, ListItemsProcessingEventArgs e)
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.Multiselect = true;
                    dialog.Filter = "Media files|*.jpg;*.bmp;*.png;*.mp3;*.flv;*.swf";
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        string resultFilePath;
                        // Each file is copied without overwriting, so a clash with "a.jpg" stores
                        // "a[0].jpg"; the returned path is not needed here.
                        foreach (string fileName in dialog.FileNames)
                            project.CopyAndRenameMedia(fileName, out resultFilePath);
                        // Reassigning Datasource hands the view the same list, which the copies
                        // have already extended.
                        view.Datasource = project.MediaItems;
                    }
                }
            };
            view.deleteItems += delegate(object sender, ListItemsProcessingEventArgs e)
            {
                // FileName rebuilds "name.ext", which DeleteMedia sends to the panels folder for
                // xml and to assets otherwise.
                foreach (LibraryItem item in e.items)
                    project.DeleteMedia(FileName(item));
                view.Datasource = project.MediaItems;
            };
            view.editImage += delegate(object sender, ItemProcessingEventArgs e)
            {
                // The asset is read into an in-memory copy, so the file stays unlocked while the
                // preview is open.
                using (Image img = Image.FromStream(project.GetFileFromAssets(FileName(e.item))))
                using (ImagePreviewView imagePreview = new ImagePreviewView())
                {
                    imagePreview.Run(img as Bitmap);
                }
            };
            view.playMp3 += delegate(object sender, ItemProcessingEventArgs e)
            {
                // The one hidden player is reused, so a new sound replaces whatever was playing.
                player.URL = MediaPath(project, e.item);
            };
            view.stopMp3 += delegate(object sender, EventArgs e)
            {
                player.Ctlcontrols.stop();
            };
            view.playFlv += delegate(object sender, ItemProcessingEventArgs e)
            {
                // The background sound is stopped first so it does not play over the video.
                player.Ctlcontrols.stop();
                using (Form videoForm = new Form() { Text = FileName(e.item), ClientSize = new Size(480, 360), StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false })
                {
                    AxWindowsMediaPlayer videoPlayer = new AxWindowsMediaPlayer() { Dock = DockStyle.Fill };
                    videoForm.Controls.Add(videoPlayer);
                    videoPlayer.URL = MediaPath(project, e.item);
                    videoForm.ShowDialog();
                    // Playback is stopped after the modal window closes and before the form and
                    // its player are disposed.
                    videoPlayer.Ctlcontrols.stop();
                }
            };

            view.Datasource = project.MediaItems;
            (view as Control).Dock = DockStyle.Fill;
            parentControl.Controls.Add(view as Control);
        }

        private static string FileName(LibraryItem item)
        {
            // Extensions are stored without their dot, so Name "photo[0]" and Extension "jpg" give
            // "photo[0].jpg".
            return string.Format("{0}.{1}", item.Name, item.Extension);
        }

        private static string MediaPath(Project project, LibraryItem item)
        {
            // The asset file name is joined to PathToAssets with a backslash, giving a full path
            // under the project's bin\assets folder.
            return string.Format(@"{0}\{1}", project.PathToAssets, FileName(item));
        }
    }
}
