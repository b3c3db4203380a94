/*
 * Describes a site project as seen by the rest of the program: the loaded site model parts
 * (global, playlist, footer, pages and settings), the project file and asset paths, and a Changed
 * flag. Long tasks such as load, save, FTP upload and database or posts download follow the
 * Begin/End asynchronous pattern and report progress and errors through paired events. The
 * remaining members handle assets, media copies, galleries and panel content files inside the
 * project.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using ValroRo.BusinessObjects.Helpers;
using System.Xml.Serialization;
using System.Xml.Schema;
using Ionic.Zip;
using ValroRo.BusinessObjects.DAO;

using ValroRo.SiteModel;
using ValroRo.SiteModel.footer.xml;
using ValroRo.SiteModel.@global.xml;
using ValroRo.SiteModel.pages.xml;
using ValroRo.SiteModel.playlist.xml;


namespace ValroRo.BusinessObjects
{
	public interface IProject
	{
		SiteModel.@global.xml.globalxml @global { get; }
		SiteModel.playlist.xml.playlist playlist { get; }
		SiteModel.footer.xml.footer footer { get; }
		SiteModel.pages.xml.pages pages { get; }
		SiteModel.projectsettings.xml.project_settings settings { get; }

		string ProjectFileName { get; set; }
		string PathToIndexHTML { get; }
		string PathToAssets { get; }
		bool Changed { get; }

		event EventHandler<ProcessProgressEventArgs> loadProgressChanged;
		event EventHandler<ProcessErrorEventArgs> loadProcessError;
		event EventHandler<ProcessErrorEventArgs> saveProcessError;
		event EventHandler<ProcessErrorEventArgs> dbDownloadProcessError;
		event EventHandler<ProcessProgressEventArgs> ftpUploadProgressChanged;
		event EventHandler<ProcessErrorEventArgs> ftpUploadProcessError;
		event EventHandler<ProcessProgressEventArgs> postsDownloadProgressChanged;
		event EventHandler<ProcessErrorEventArgs> postsDownloadProcessError;

		bool PresentModifiedFiles();
		void SaveXMLs();
		void AddSnapshot(Image img);

		/// <summary>
		/// Each Begin method returns an IAsyncResult that must be passed to its matching End
		/// method, which yields the task's bool result.
		/// </summary>
		IAsyncResult BegingLoad(string projectFileName, AsyncCallback callback, object state);
		bool EndLoad(IAsyncResult ar);
		void CancelAsyncLoad();

		/// <summary>
		/// BeginSaveAs takes a new project file name while BeginSave takes none; both finish
		/// through EndSave.
		/// </summary>
		IAsyncResult BeginSaveAs(string projectFileName, AsyncCallback callback, object state);
		IAsyncResult BeginSave(AsyncCallback callback, object state);
		bool EndSave(IAsyncResult ar);

		IAsyncResult BegingFtpUpload(bool OnlyFreshFiles, string _Serial, AsyncCallback callback, object state);
		bool EndFtpUpload(IAsyncResult ar);
		void CancelAsyncFtpUpload();

		IAsyncResult BeginDatabaseDownload(AsyncCallback callback, object state);
		bool EndDatabaseDownload(IAsyncResult ar);

		IAsyncResult BegingPostsDownload(AsyncCallback callback, object state);
		bool EndPostsDownload(IAsyncResult ar);

		List<CommentInfo> NewComments { get; }

		List<BaseXMLClass> PanelItems(panel panel);

		bool AssetsExist(string fileName);
		Stream GetFileFromAssets(string fileName);

		void CopyMedia(string filePath, string destFileName);

		/// <summary>
		/// The resulting path comes back through the out parameter rather than as a return value.
		/// </summary>
		void CopyAndRenameMedia(string filePath, out string resultFilePath);

		string RegisterGalleryFolder();

		/// <summary>
		/// These take the same arguments as the panelcontentdao methods with similar names, minus
		/// the root path.
		/// </summary>
		bool PanelContentFileExists(string fileName);
		string CreateEmptyPanelContent(PanelType _panelType);
		string CreateFishPanelContent(PanelType _panelType);
		string CreatePanelContentByCopying(PanelType _panelType, string _sourceFileName);
		BaseXMLClass LoadPanelContent(PanelType _panelType, string _fileName);
		void SavePanelContent(BaseXMLClass _obj, string _fileName);
		List<string> GetContentFiles(PanelType _panelType);

		string Preloader { get; set; }
		string Library { get; set; }
	}


}
