/*
 * Edits one file-path property of a BaseXMLClass object through a filePathEditorView. The
 * constructor seeds the view with the property's current value and caption, and writes typed edits
 * straight back through ReflectionHelper. On a browse request the picked file is copied into the
 * project assets unless it already sits in the assets folder. The resulting asset name goes back
 * to the view through the event args, and for a song the audio tags are read into it. The dialog
 * field and LastInitialCatalog last across browse requests for the life of the controller.
 */
using System;
using ValroRo.SiteModel;
using System.Windows.Forms;
using System.IO;
using ValroRo.UICore.FileNameEditorView;
using ManageProject.Helpers;
using ValroRo.SiteModel.playlist.xml;

namespace ManageProject.Editors.UI
{
    public class FilePathEditorController : BaseEditorController
    {
        /// <summary>
        /// A new dialog is made on each browse request and disposed in the finally block, so this
        /// holds a live dialog only during one handler call.
        /// </summary>
        private OpenFileDialog dialog;
        /// <summary>
        /// Folder of the last file picked outside the assets, used as the next start folder; an
        /// assets pick never changes it.
        /// </summary>
        private string LastInitialCatalog;
        public FilePathEditorController(BaseXMLClass _obj, string _propertyName)
        {
            view = new filePathEditorView();

            // The filter is built once here, so later browse requests all reuse this mask.
            string _fileMask = FileMaskHelper.WidenCase(ReflectionHelper.GetMediaFileMask(_obj, _propertyName));

            object obj = ReflectionHelper.GetValueOfProperty(_obj, _propertyName);

            // A null property shows as an empty string, not as "null".
            if (obj != null)
            {
                (view as IFilePathEditorView).Value = obj.ToString();
            }
            else
            {
                (view as IFilePathEditorView).Value = "";
            }
            view.Caption = ReflectionHelper.GetPropertyCaption(_obj, _propertyName);
            // Each edit the view reports is written to the property at once, with no buffering or
            // undo here.
            view.propertyValueChanged += delegate(object sender, ChangePropertyValueEventArgs e)
                {
                    ReflectionHelper.ChangeObjectProperty(_obj, _propertyName, e.NewValue);
                };

            (view as IFilePathEditorView).changeFilePath += delegate(object sender, ChangeFilePathValueEventArgs e)
                {
                    dialog = new OpenFileDialog();
                    try
                    {
                        dialog.Filter = _fileMask;
                        // An assets browse always starts in the assets folder; otherwise the last
                        // outside folder is used, and with none yet the dialog keeps its default
                        // start folder.
                        if (e.GetFromAssets)
                        {
                            dialog.InitialDirectory = SingletonManager.Project.PathToAssets;
                        }
                        else if (LastInitialCatalog != null && LastInitialCatalog != "")
                        {
                            dialog.InitialDirectory = LastInitialCatalog;
                        }

                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            // Only outside folders are remembered, so browsing assets does not
                            // move the start folder of the next ordinary browse.
                            if (!e.GetFromAssets)
                            {
                                LastInitialCatalog = Path.GetDirectoryName(dialog.FileName);
                            }
                            string fileName = Path.GetFileName(dialog.FileName);
                            string pathFileName = Path.GetDirectoryName(dialog.FileName);

                            // Full paths are compared case-insensitively with the backslashes at
                            // both ends trimmed, so a file already in assets is used as is, without
                            // copying.
                            if (Path.GetFullPath(SingletonManager.Project.PathToAssets).ToLower().Trim(new char[] { '\\' }) != Path.GetFullPath(pathFileName).ToLower().Trim(new char[] { '\\' }))
                            {
                                int i = 0;
                                string newFileName;
                                // Each pass asks about the clash: Yes keeps the name and
                                // overwrites, No proposes a free name, Cancel aborts. The loop
                                // runs again while the chosen name still exists.
                                while (SingletonManager.Project.AssetsExist(fileName))
                                {
                                    DialogResult result = MessageBox.Show("File with same filename already exsists! Overwrite?", "Question", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                                    if (result == DialogResult.Cancel)
                                    {
                                        // Aborting here skips the copy and leaves ResultFileName
                                        // unset; the finally block still disposes the dialog.
                                        return;
                                    }

                                    if (result == DialogResult.Yes)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        // The counter restarts at 0 on each No. For "clip.mp3"
                                        // with "clip[0].mp3" taken, the loop stops at
                                        // "clip[1].mp3".
                                        i = 0;
                                        do
                                        {
                                            newFileName = String.Format("{0}[{1}]{2}", Path.GetFileNameWithoutExtension(fileName), i.ToString(), Path.GetExtension(fileName));
                                            i++;
                                        }
                                        while (SingletonManager.Project.AssetsExist(newFileName));

                                        FileNameEditorView ed = new FileNameEditorView();
                                        ed.NewFileName = newFileName;
                                        // If the name editor is cancelled, fileName keeps the
                                        // clashing name and the loop asks about overwriting again.
                                        if (ed.ShowDialog() == DialogResult.OK)
                                        {
                                            fileName = ed.NewFileName;
                                        }
                                    }
                                }

                                // The source is the full picked path; the target is the asset name
                                // settled above.
                                SingletonManager.Project.CopyMedia(dialog.FileName, fileName);

                                // Only the last path segment of the chosen name is returned to the
                                // view.
                                e.ResultFileName = Path.GetFileName(fileName);
                            }
                            else
                            {
                                // A file already in assets is returned under its own name with no
                                // copy and no clash check.
                                e.ResultFileName = fileName;
                            }

                            // A song also gets its artist, track name and length from the picked
                            // file's tags.
                            if (_obj is song)
                            {
                                song s = _obj as song;
                                if (s != null)
                                {
                                    try
                                    {
                                        // Tags are read from the originally picked file, not from
                                        // the copy in assets.
                                        using (TagLib.File f = TagLib.File.Create(dialog.FileName))
                                        {
                                            // Artist and title change only when the tag has them,
                                            // so empty tags keep the song's current values.
                                            if (f.Tag.Performers.Length > 0)
                                            {
                                                s.artist = f.Tag.Performers[0];
                                            }
                                            if (f.Tag.Title != null)
                                            {
                                                s.trackname = f.Tag.Title;
                                            }
                                            // The length is the TimeSpan text, for example
                                            // "00:03:25" for a 205-second track with no fractional
                                            // seconds.
                                            s.len = f.Properties.Duration.ToString();
                                        }
                                    }
                                    catch (Exception) { }
                                }
                            }

                        }
                    }
                    finally
                    {
                        dialog.Dispose();
                    }
                };
        }
    }
}
