/*
 * Lets the user pick a media file from one folder through a thumbnail dialog. SelectMediaItem runs
 * the steps in order: it clamps ThumbnailSize and passes it to the view, checks InitialDirectory,
 * and lists that folder's files without subfolders. It then keeps the files whose extension is in
 * fileExtensions, builds a name-and-preview list for the view and shows the dialog modally.
 * InitialDirectory and fileExtensions must be set before the call, and SelectedItem is read from
 * the view afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using DevExpress.XtraBars;
using ValroRo.SiteModel.pages.xml;
using ValroRo.SiteModel;
using System.Xml.Serialization;
using ManageProject.Editors.ModalEditor;
using System.IO;
using System.Web;
using System.Windows.Forms;
using TagLib;
using System.Web.SessionState;
using ManageProject.Helpers;
using DevExpress.Utils;

namespace ManageProject.Editors.MediaLibrary
{
    public class MediaLibraryController
    {
        private IMediaLibraryView view = new MediaLibraryView();
        public string InitialDirectory { get; set; }

        public Size ThumbnailSize { get; set; }

        public List<string> fileExtensions { get; set; }

        public string SelectedItem
        {
            get
            {
                if (view != null)
                {
                    return view.SelectedItem;
                }
                return "";
            }
        }
	public bool SelectMediaItem()
	{
		// The size is fixed before any preview is built, because GetPreview scales every bitmap to
		// ThumbnailSize.
		ThumbnailSize = GetThumbnailSize();
		view.ThumbnailSize = ThumbnailSize;
		ValidateArguments();
		var files = GetFilesFromDirectory();
		var filtered_files = FilterFilesByExtivsions(files);
		UpdateDataSource(filtered_files);
		return ShowDialog();
	}

	private bool ShowDialog()
	{
		return view.ShowDialog() == DialogResult.OK;
	}

	private void UpdateDataSource(List<string> filtered_files)
	{
		var datasource = new List<DisplayValue<Image>>();
		foreach (var filename in filtered_files)
		{
			datasource.Add(new DisplayValue<Image> { Display = Path.GetFileName(filename), Value = GetPreview(filename) });
		}
		view.Datasource = datasource;
	}

	private string[] GetFilesFromDirectory()
	{
		return Directory.GetFiles(InitialDirectory);
	}

	private void ValidateArguments()
	{
		if (InitialDirectory == null || InitialDirectory == "") throw new Exception("Setup Initial directory property");
		if (!Directory.Exists(InitialDirectory)) throw new Exception(string.Format("Initial directory {0} not exist", InitialDirectory));
	}

	private List<string> FilterFilesByExtivsions(string[] files)
	{
		var filtered_files = new List<string>();
		foreach (var filename in files)
		{
			// The extension is compared without its dot and in lower case, so fileExtensions must
			// hold entries like "jpg". For example, "Photo.JPG" gives ".JPG", then "JPG", then
			// "jpg". The list must not be null.
			if (fileExtensions.Contains(Path.GetExtension(filename).Trim(new char[] { '.' }).ToLower()))
			{
				filtered_files.Add(filename);
			}
		}
		return filtered_files;
	}

	private Size GetThumbnailSize()
	{
		var thumbnailSize = ThumbnailSize;
		// Each side is raised to at least 64 pixels: (100, 32) becomes (100, 64), and an unset (0,
		// 0) becomes (64, 64).
		if (thumbnailSize.Height < 64)
			thumbnailSize = new Size(thumbnailSize.Width, 64);
		if (thumbnailSize.Width < 64)
			thumbnailSize = new Size(64, thumbnailSize.Height);
		return thumbnailSize;
	}

	/// <summary>
	/// A picture of ThumbnailSize for an image file; null for a file that is not an image.
	/// </summary>
	private Image GetPreview(string fileName)
        { 
            try
            {
                // The loaded image is disposed once it has been copied into a new Bitmap stretched
                // to ThumbnailSize, which releases the file.
                using (Image image = Image.FromFile(Path.GetFullPath(fileName)))
                {
                    return new Bitmap(image, ThumbnailSize);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
