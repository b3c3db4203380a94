using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ManageProject.Helpers;

namespace ManageProject.Editors.MediaLibrary
{
    public interface IMediaLibraryView
    {
        /// <summary>
        /// File names with their previews; a null preview shows no picture.
        /// </summary>
        List<DisplayValue<Image>> Datasource { set; }
        Size ThumbnailSize { set; }
        /// <summary>
        /// The chosen file name, or "" when nothing is chosen.
        /// </summary>
        string SelectedItem { get; }
        DialogResult ShowDialog();
    }
}
