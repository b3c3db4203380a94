/*
 * Edits a site project stored as a zip archive by unpacking it into a temporary folder and working
 * on the files there. Loading extracts the archive and reads five site model objects, whose
 * PropertyChanged events mark them for saving. Saving writes only the marked objects, rebuilds
 * item ids and references when pages changed, and zips the whole folder back. Media files live
 * under bin\assets and panel XML under bin\data\panels, and FTP upload sends the bin folder. Long
 * tasks run as Begin/End pairs on the thread pool and report through events. A load must come
 * first, because it sets the temporary root and the models that the other members read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Ionic.Zip;
using System.IO;
using ValroRo.BusinessObjects.DAO;

using ValroRo.SiteModel;
using ValroRo.SiteModel.global.xml;
using ValroRo.SiteModel.playlist.xml;
using ValroRo.SiteModel.footer.xml;
using ValroRo.SiteModel.pages.xml;
using ValroRo.SiteModel.projectsettings.xml;

using ValroRo.SiteModel.content.gallery2.xml;
using ValroRo.SiteModel.content.news.xml;
using ValroRo.BusinessObjects.Helpers;

namespace ValroRo.BusinessObjects
{
    public class Project : IMediaLibrary, IProject, IDisposable
    {

        #region Resources

        /// <summary>
        /// Relative to the temporary root. Media files are copied here. Because the bin prefix is
        /// what FTP upload strips, files in this folder end up in an assets folder under the remote
        /// root.
        /// </summary>
        private string relativePathToAssets = @"bin\assets";

        #endregion

        #region Properties

        public string ProjectFileName { get; set; }

        /// <summary>
        /// Empty until BegingLoad assigns a fresh temporary folder. The asset, panel, data and
        /// backup paths built below all start here, so members that touch files work only once a
        /// load has begun.
        /// </summary>
        private string PathToProjectTemporaryRoot = string.Empty;
        public string PathToAssets
        {
            get
            {
                // For the root C:\tmp\p1 this gives C:\tmp\p1\bin\assets. Unlike most paths here,
                // doubled separators are not collapsed, so a root that ends in a backslash yields
                // one doubled backslash in the middle.
                return string.Format(@"{0}\{1}", PathToProjectTemporaryRoot, relativePathToAssets);
            }
        }

        public string PathToIndexHTML
        {
            get
            {
                // Doubled backslashes are collapsed so that a root ending in a separator still
                // gives a single one. For the root C:\tmp\p1\ the result is
                // C:\tmp\p1\bin\index.html.
                return string.Format(@"{0}\{1}\index.html", PathToProjectTemporaryRoot, "bin").Replace(@"\\", @"\");
            }
        }

        public  void AddSnapshot(System.Drawing.Image img)
        {
            // The PNG is written straight into the temporary root, outside bin, under
            // ProjectManager.PreviewName. InternalSave therefore includes it in the archive. The
            // full upload skips it because it is outside bin, and the fresh-files upload skips it
            // because nothing logs it.
            img.Save(Path.GetFullPath(string.Format(@"{0}\{1}", PathToProjectTemporaryRoot, ProjectManager.PreviewName)), System.Drawing.Imaging.ImageFormat.Png);
        }

        #endregion

        #region Media Content

        /// <summary>
        /// Looks only in the asset folder, so a panel XML name always returns false. The name is
        /// joined as given, so it may include a subfolder, such as a file inside a folder made by
        /// RegisterGalleryFolder.
        /// </summary>
        public bool AssetsExist(string fileName)
        {
            string fileSystemDir = string.Format(@"{0}\{1}", PathToProjectTemporaryRoot, relativePathToAssets).Replace(@"\\", @"\");
            string fileSystemPath = string.Format(@"{0}\{1}", fileSystemDir, fileName);
            return File.Exists(fileSystemPath);
        }

        /// <summary>
        /// Reads the whole file into memory and wraps it in a MemoryStream. The caller therefore
        /// holds no handle on the asset file, and the file can be replaced or deleted while the
        /// stream is still in use. Returns null when the file is absent.
        /// </summary>
        public System.IO.Stream GetFileFromAssets(string fileName)
        {
            if (AssetsExist(fileName))
            {
                string fileSystemDir = string.Format(@"{0}\{1}", PathToProjectTemporaryRoot, relativePathToAssets).Replace(@"\\", @"\");
                string fileSystemPath = string.Format(@"{0}\{1}", fileSystemDir, fileName);
                byte[] _content = ReadFile(fileSystemPath);
                return new System.IO.MemoryStream(_content);
            }
            return null;
        }

        /// <summary>
        /// Fills a buffer sized to the file length measured at open. The loop is needed because
        /// FileStream.Read may return fewer bytes than asked for: sum is the offset for the next
        /// read, and the loop ends when Read returns 0. The finally closes the stream even when a
        /// read throws.
        /// </summary>
        private byte[] ReadFile(string filePath)
        {
            byte[] buffer;
            System.IO.FileStream fileStream = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            try
            {
                int length = (int)fileStream.Length;  // get file length
                buffer = new byte[length];            // create buffer
                int count;                            // actual number of bytes read
                int sum = 0;                          // total number of bytes read

                // read until Read method returns 0 (end of the stream has been reached)
                while ((count = fileStream.Read(buffer, sum, length - sum)) > 0)
                    sum += count;  // sum is a buffer offset for next reading
            }
            finally
            {
                fileStream.Close();
            }
            return buffer;
        }

        /// <summary>
        /// Overwrites any asset with the same destination name. The copy is logged through logdao
        /// so that a fresh-files FTP upload sends it. It is also added to MediaItems, but only once
        /// that list has been built by a media scan.
        /// </summary>
        public void CopyMedia(string filePath, string destFileName)
        {
            string fileSystemDir = string.Format(@"{0}\{1}", PathToProjectTemporaryRoot, relativePathToAssets).Replace(@"\\", @"\");
            string fileSystemPath = string.Format(@"{0}\{1}", fileSystemDir, destFileName);
            System.IO.File.Copy(filePath, fileSystemPath, true);
            ValroRo.BusinessObjects.DAO.DAOManager.logdao.RegisterFileModification(fileSystemPath, PathToProjectTemporaryRoot);
            RegisterNewMedia(fileSystemPath);
        }

        /// <summary>
        /// Picks a free name in the asset folder, then copies through CopyMedia, so the copy is
        /// logged and registered too. If photo.jpg is already there, the loop tries photo[0].jpg,
        /// then photo[1].jpg, and so on until a name is free. resultFilePath receives the full path
        /// actually used. These bracketed names are why GetUsedAssets decodes %5B and %5D.
        /// </summary>
        public void CopyAndRenameMedia(string filePath, out string resultFilePath)
        {
            string fileSystemDir = string.Format(@"{0}\{1}", PathToProjectTemporaryRoot, relativePathToAssets).Replace(@"\\", @"\");
            string fileSystemPath = string.Format(@"{0}\{1}", fileSystemDir, System.IO.Path.GetFileName(filePath));
            if (System.IO.File.Exists(fileSystemPath))
            {

                int i = 0;
                string filename = System.IO.Path.GetFileNameWithoutExtension(filePath);
                string newfilename;
                string ext = System.IO.Path.GetExtension(filePath).Replace(".", "");
                string dirName = System.IO.Path.GetDirectoryName(filePath);
                dirName.Trim(new char[] { '\\' });

                do
                {
                    // The candidate is built in the asset folder, not in the source folder, so the
                    // existence test in the while clause checks the right place. The counter
                    // restarts at 0 on each call.
                    newfilename = string.Format(@"{0}\{1}[{2}].{3}", fileSystemDir, filename, i.ToString(), ext);

                    fileSystemPath = newfilename;
                    i++;
                }
                while (System.IO.File.Exists(fileSystemPath));
            }
            CopyMedia(filePath, System.IO.Path.GetFileName(fileSystemPath));
            resultFilePath = fileSystemPath;
        }

        /// <summary>
        /// A name whose extension is xml (ignoring case and the dot) is looked up in
        /// bin\data\panels, and any other name in the asset folder. Attributes are reset to Normal
        /// so that a read-only file can still be deleted. If the file is missing, nothing happens
        /// and MediaItems is left untouched.
        /// </summary>
        public void DeleteMedia(string fileName)
        {
            string ext = System.IO.Path.GetExtension(fileName);
            string fileSystemPath;
            if (ext.Trim(new char[] { '.' }).ToLower() == "xml")
            {
                fileSystemPath = string.Format(@"{0}\bin\data\panels\{1}", PathToProjectTemporaryRoot, fileName).Replace(@"\\", @"\");
            }
            else
            {
                fileSystemPath = string.Format(@"{0}\{1}", PathToAssets, fileName).Replace(@"\\", @"\");
            }
            if (System.IO.File.Exists(fileSystemPath))
            {
                System.IO.File.SetAttributes(fileSystemPath, FileAttributes.Normal);
                System.IO.File.Delete(fileSystemPath);
                if (MediaItems != null)
                {
                    // Removes the first library item whose name and extension both match, ignoring
                    // case. The break right after Remove stops the foreach before it moves on over
                    // the list it has just changed.
                    foreach (ValroRo.BusinessObjects.MediaLibraryModel.LibraryItem item in MediaItems)
                    {
                        if (item.Name.ToLower() == System.IO.Path.GetFileNameWithoutExtension(fileSystemPath).ToLower())
                        {
                            if (item.Extension.ToLower() == System.IO.Path.GetExtension(fileSystemPath).ToLower().Trim(new char[] { '.' }))
                            {
                                MediaItems.Remove(item);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns only the folder name, never the full path. The first free name in the series
        /// gallery[0], gallery[1], and so on is taken. The directory is created at once, so the
        /// next call sees that name as taken and moves on.
        /// </summary>
        public string RegisterGalleryFolder()
        {
            string fileSystemDir = string.Format(@"{0}\{1}", PathToProjectTemporaryRoot, relativePathToAssets).Replace(@"\\", @"\");
            int i = 0;
            string path, reference;
            do
            {
                reference = string.Format("gallery[{0}]",i.ToString());
                path = string.Format(@"{0}\{1}", fileSystemDir, reference);
                i++;
            }
            while (System.IO.Directory.Exists(path));

            System.IO.Directory.CreateDirectory(path);
            return reference;
        }

        #endregion

        #region Panel Content

        /// <summary>
        /// Flattens one panel's content file into a single list of items. A null or empty panel
        /// value gives an empty list without touching the DAO. Panel types other than news,
        /// news_blog and gallery also give an empty list.
        /// </summary>
        public List<BaseXMLClass> PanelItems(panel panel)
        {
            List<BaseXMLClass> result = new List<BaseXMLClass>();
            if (panel.value == null) return result;
            if (panel.value == string.Empty) return result;
            switch (panel.type)
            {
                case PanelType.news: //news
                    {
                        ValroRo.SiteModel.content.news.xml.news _panel = (ValroRo.SiteModel.content.news.xml.news)ValroRo.BusinessObjects.DAO.DAOManager.panelcontentdao.Load(PanelType.news, PathToProjectTemporaryRoot, panel.value);
                        if (_panel != null)
                        {
                            foreach (ValroRo.SiteModel.content.news.xml.news_item item in _panel.News)
                            {
                                result.Add(item);
                            }
                        }
                        break;
                    }
                case PanelType.news_blog: //blog
                    {
                        ValroRo.SiteModel.content.news.xml.news_blog _panel = (ValroRo.SiteModel.content.news.xml.news_blog)ValroRo.BusinessObjects.DAO.DAOManager.panelcontentdao.Load(PanelType.news_blog, PathToProjectTemporaryRoot, panel.value);
                        if (_panel != null)
                        {
                            foreach (ValroRo.SiteModel.content.news.xml.news_item_blog item in _panel.News)
                            {
                                result.Add(item);
                            }
                        }
                        break;
                    }
                case PanelType.gallery: //gallery
                    {
                        ValroRo.SiteModel.content.gallery2.xml.gallery _panel = (ValroRo.SiteModel.content.gallery2.xml.gallery)ValroRo.BusinessObjects.DAO.DAOManager.panelcontentdao.Load(PanelType.gallery, PathToProjectTemporaryRoot, panel.value);
                        // Gallery items are gathered category by category, in file order, and a
                        // gallery with a null category list yields nothing. Elements go through an
                        // as cast before being added, so an element that is not a gallery_item is
                        // added as null.
                        if (_panel != null && _panel.Categoryes != null)
                        {
                            for (int i=0; i< _panel.Categoryes.Count; i++)
                            {
                                ValroRo.SiteModel.content.gallery2.xml.category _category = _panel.Categoryes[i] as ValroRo.SiteModel.content.gallery2.xml.category;

                                for (int j= 0; j < _category.Elements.Count; j++)
                                {
                                    ValroRo.SiteModel.content.gallery2.xml.gallery_item item = _category.Elements[j] as ValroRo.SiteModel.content.gallery2.xml.gallery_item;
                                    result.Add(item);
                                }
                            }
                        }
                        break;
                    }
                default:
                    break;
            }
            

            return result;
        }

        /// <summary>
        /// This method and the wrappers after it pass the current temporary root to
        /// panelcontentdao, so they act on the panel files of the project loaded at that moment.
        /// </summary>
        public bool PanelContentFileExists(string fileName)
        {
            return ValroRo.BusinessObjects.DAO.DAOManager.panelcontentdao.Exist(PathToProjectTemporaryRoot, fileName);
        }

        public string CreateEmptyPanelContent(PanelType _panelType)
        {
            return ValroRo.BusinessObjects.DAO.DAOManager.panelcontentdao.CreateEmptyContent(_panelType, PathToProjectTemporaryRoot);
        }

        public string CreateFishPanelContent(PanelType _panelType)
        {
            return ValroRo.BusinessObjects.DAO.DAOManager.panelcontentdao.CreateFishContent(_panelType, PathToProjectTemporaryRoot);
        }

        public BaseXMLClass LoadPanelContent(PanelType _panelType, string _fileName)
        {
            return ValroRo.BusinessObjects.DAO.DAOManager.panelcontentdao.Load(_panelType, PathToProjectTemporaryRoot, _fileName);
        }

        public List<string> GetContentFiles(PanelType _panelType)
        {
            return ValroRo.BusinessObjects.DAO.DAOManager.panelcontentdao.GetContentFiles(_panelType, PathToProjectTemporaryRoot);
        }

        public void SavePanelContent(BaseXMLClass _obj, string _fileName)
        {
            ValroRo.BusinessObjects.DAO.DAOManager.panelcontentdao.Save(_obj, PathToProjectTemporaryRoot, _fileName);
        }

        public string CreatePanelContentByCopying(PanelType _panelType, string _sourceFileName)
        {
            return ValroRo.BusinessObjects.DAO.DAOManager.panelcontentdao.CreateNewByCopying(_panelType, _sourceFileName, PathToProjectTemporaryRoot);
        }

        #endregion

        #region Changes Watcher

        /// <summary>
        /// True once a watched model has raised PropertyChanged, or once Preloader, Library or
        /// AcceptComment has written a file directly. Only a successful InternalSave or the start
        /// of InternalLoad resets it.
        /// </summary>
        public bool Changed
        {
            get { return changed; }
        }

        /// <summary>
        /// Holds each changed model at most once. SaveXMLs writes only the models listed here, and
        /// InternalSave clears the list after the archive is written.
        /// </summary>
        List<BaseXMLClass> changesRegistrator = new List<BaseXMLClass>();
        bool changed = false;
        private void RegisterClassChange(BaseXMLClass _obj)
        {
            changed = true;
            // The Contains check keeps a model that raises many changes from being listed more
            // than once, so SaveXMLs saves it just once.
            if (!changesRegistrator.Contains(_obj))
            {
                changesRegistrator.Add(_obj);
            }
        }
        #endregion

        #region XML Logic
        private ValroRo.SiteModel.global.xml.globalxml _global;
        /// <summary>
        /// The setter subscribes the change handler each time a model is assigned, but it does not
        /// register a change. A newly assigned model is therefore written only after it raises
        /// PropertyChanged. InternalLoad sets the backing field directly and subscribes the handler
        /// itself.
        /// </summary>
        public ValroRo.SiteModel.global.xml.globalxml @global 
        { 
            get { return _global; } 
            set 
            {
                _global = value;
                _global.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_object_PropertyChanged);
            } 
        }

        private ValroRo.SiteModel.playlist.xml.playlist _playlist;
        /// <summary>
        /// Like the global setter, this subscribes the change handler without marking the playlist
        /// as changed.
        /// </summary>
        public ValroRo.SiteModel.playlist.xml.playlist playlist 
        {
            get { return _playlist; }
            set
            {
                _playlist = value;
                _playlist.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_object_PropertyChanged);
            }
        }

        private ValroRo.SiteModel.footer.xml.footer _footer;
        /// <summary>
        /// Subscribes the change handler. Assignment alone does not schedule the footer for saving.
        /// </summary>
        public ValroRo.SiteModel.footer.xml.footer footer 
        {
            get { return _footer; }
            set 
            {
                _footer = value;
                _footer.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_object_PropertyChanged);
            }
        }


        private ValroRo.SiteModel.pages.xml.pages _pages;
        /// <summary>
        /// Subscribes the change handler. A pages change later triggers RegenerateItemsId inside
        /// SaveXMLs.
        /// </summary>
        public ValroRo.SiteModel.pages.xml.pages pages 
        {
            get { return _pages; }
            set 
            {
                _pages = value;
                _pages.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_object_PropertyChanged);
            }
        }

        /// <summary>
        /// Every change marks the sending model for saving. The property name is compared with the
        /// full type name of leftsubmenu followed by ".enable", so the model must raise names in
        /// exactly that form for panels to be resized.
        /// </summary>
        private void _object_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            RegisterClassChange(sender as BaseXMLClass);

            if(e.PropertyName == typeof(ValroRo.SiteModel.global.xml.leftsubmenu).FullName + ".enable")
            {
                ResizePanels();
            }
        }

        /// <summary>
        /// Refits panel sizes after the left submenu is switched on or off. Only subpages with one
        /// or two panels are changed; others keep their sizes. The width available is
        /// AllPanelsSize, less MinPanelSize while the submenu is enabled. With the defaults that is
        /// 800 with the submenu and 1000 without.
        /// </summary>
        private void ResizePanels()
        {
            foreach (ValroRo.SiteModel.pages.xml.page page in pages.Pages)
            {
                foreach (ValroRo.SiteModel.pages.xml.subpage subPage in page.SubPages)
                {
                    // A single panel takes the whole available width: 800 with the submenu
                    // enabled, 1000 without, using the default sizes.
                    if (subPage.Panels.Count == 1)
                    {
                        (subPage.Panels[0] as ValroRo.SiteModel.pages.xml.panel).size = @global.leftsubmenu.EnableThis ? AllPanelsSize - MinPanelSize : AllPanelsSize;
                    }

                    if (subPage.Panels.Count == 2)
                    {
                        // The same available width is computed for two-panel subpages. It is then
                        // split in proportion to the panels' current sizes.
                        int ws = @global.leftsubmenu.EnableThis ? AllPanelsSize - MinPanelSize : AllPanelsSize;
                        // Integer division splits ws in proportion. With ws 800 and sizes 300 and
                        // 700, p1 is 800*300/1000 = 240 and p2 is 560. With sizes 1 and 2 and ws
                        // 1000, the split is 333 and 666, one short of ws.
                        int p1 = ws * (subPage.Panels[0] as ValroRo.SiteModel.pages.xml.panel).size / ((subPage.Panels[0] as ValroRo.SiteModel.pages.xml.panel).size + (subPage.Panels[1] as ValroRo.SiteModel.pages.xml.panel).size);
                        int p2 = ws * (subPage.Panels[1] as ValroRo.SiteModel.pages.xml.panel).size / ((subPage.Panels[0] as ValroRo.SiteModel.pages.xml.panel).size + (subPage.Panels[1] as ValroRo.SiteModel.pages.xml.panel).size);

                        // Clamping keeps both panels at least MinPanelSize. With ws 800 and sizes
                        // 100 and 900, p1 would be 80, so it becomes 200 and p2 becomes 600. The
                        // p2 check runs second, so if both fall under the minimum, p2 gets the
                        // minimum and p1 gets the rest.
                        if (p1 < MinPanelSize)
                        {
                            p1 = MinPanelSize;
                            p2 = ws - p1;
                        }

                        if (p2 < MinPanelSize)
                        {
                            p2 = MinPanelSize;
                            p1 = ws - p2;
                        }

                        (subPage.Panels[0] as ValroRo.SiteModel.pages.xml.panel).size = p1;
                        (subPage.Panels[1] as ValroRo.SiteModel.pages.xml.panel).size = p2;
                    }

                }
            }
            pages.ListChanged();
        }

        private ValroRo.SiteModel.projectsettings.xml.project_settings _settings;
        public ValroRo.SiteModel.projectsettings.xml.project_settings settings 
        {
            get { return _settings; }
            set
            {
                _settings = value;
                _settings.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_object_PropertyChanged);
            }
        }

        #endregion

        #region Saving Process

        /// <summary>
        /// Raised from the thread pool thread that runs the save, so handlers run on that thread
        /// and not on the caller's.
        /// </summary>
        public event EventHandler<ProcessErrorEventArgs> saveProcessError;

        protected void OnSaveProcessError(object sender, ProcessErrorEventArgs e)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null call. The other On... raisers below follow the same
            // pattern.
            EventHandler<ProcessErrorEventArgs> handler = saveProcessError;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Returns at once. InternalSave runs on a thread pool thread. Pass the returned value to
        /// EndSave to wait for it and get the result.
        /// </summary>
        public IAsyncResult BeginSave(AsyncCallback callback, object state)
        {
            SaveProjectAsyncResult asyncResult = new SaveProjectAsyncResult(this.ProjectFileName, callback, state);
            System.Threading.ThreadPool.QueueUserWorkItem(SaveProjectCallback, asyncResult);
            return asyncResult;
        }

        public IAsyncResult BeginSaveAs(string projectFileName, AsyncCallback callback, object state)
        {
            // The new name is stored before the save is queued, so it stays in place even if the
            // save then fails.
            this.ProjectFileName = projectFileName;
            return this.BeginSave(callback, state);
        }

        /// <summary>
        /// Blocks on AsyncWait until the worker calls Complete, reads Result, and then disposes the
        /// async result through using. A null argument returns false without waiting. An
        /// IAsyncResult of any other type raises ArgumentNullException.
        /// </summary>
        public bool EndSave(IAsyncResult ar)
        {
            bool result = false;
            if (ar != null)
            {
                var asyncResult = ar as SaveProjectAsyncResult;
                if (asyncResult != null)
                {
                    using (asyncResult)
                    {
                        asyncResult.AsyncWait.WaitOne();
                        result = asyncResult.Result;
                    }
                }
                else
                {
                    throw new ArgumentNullException("IAsyncResult parameter is null.");
                }
            }
            return result;
        }

        /// <summary>
        /// An exception from InternalSave is reported through saveProcessError and gives a false
        /// result. The finally still completes the async result, so a caller blocked in EndSave is
        /// released.
        /// </summary>
        private void SaveProjectCallback(object state)
        {
            var asyncResult = state as SaveProjectAsyncResult;

            try
            {               
                asyncResult.Result = InternalSave();
            }
            catch (Exception ex)
            {
                ProcessErrorEventArgs _e = new ProcessErrorEventArgs();
                _e.Cancel = false;
                _e.Error = ex.ToString();
                OnSaveProcessError(this, _e);
                asyncResult.Result = false;
            }
            finally
            {
                asyncResult.Complete();
            }
        }

        /// <summary>
        /// Writes each registered model through its DAO into the temporary root. A pages change
        /// first runs RegenerateItemsId, so ids, references.xml and panel categories are current
        /// before pages.xml is written. This method does not clear the registration list, so a
        /// direct call followed by InternalSave writes the same models again.
        /// </summary>
        public void SaveXMLs()
        {
            #region GXML

            if (changesRegistrator.Contains(_global))
            {
                ValroRo.BusinessObjects.DAO.DAOManager.globaldao.Save(_global, PathToProjectTemporaryRoot);
            }

            #endregion

            #region PlaylisXML

            if (changesRegistrator.Contains(_playlist))
            {
                ValroRo.BusinessObjects.DAO.DAOManager.playlistdao.Save(_playlist, PathToProjectTemporaryRoot);
            }

            #endregion

            #region Footer XML

            if (changesRegistrator.Contains(_footer))
            {
                ValroRo.BusinessObjects.DAO.DAOManager.footerdao.Save(_footer, PathToProjectTemporaryRoot);
            }

            #endregion

            #region Pages XML

            if (changesRegistrator.Contains(_pages))
            {
                RegenerateItemsId();
                ValroRo.BusinessObjects.DAO.DAOManager.pagesdao.Save(_pages, PathToProjectTemporaryRoot);
            }
            
            #endregion

            #region Settings XML          

            if (changesRegistrator.Contains(_settings))
            {
                ValroRo.BusinessObjects.DAO.DAOManager.settingsdao.Save(_settings, PathToProjectTemporaryRoot);
            }

            #endregion
        }

        /// <summary>
        /// Order matters. The XML files are written first so the archive includes them. The
        /// existing project file is then copied over any older .bak and deleted, so the .bak
        /// remains if zipping fails. The whole temporary root is zipped, including files outside
        /// bin such as the preview and the database dump. Change tracking is reset only after the
        /// zip is saved, so an exception leaves it set.
        /// </summary>
        protected bool InternalSave()
        {

            SaveXMLs();
            
            if (System.IO.File.Exists(ProjectFileName))
            {
                System.IO.File.Copy(ProjectFileName, ProjectFileName+".bak", true);
                System.IO.File.Delete(ProjectFileName);
            }


            using (ZipFile zip = new Ionic.Zip.ZipFile())
            {
                zip.AddDirectory(PathToProjectTemporaryRoot);
                // The archive comment carries the local save time in the general ("G") date
                // format.
                zip.Comment = "This zip was created at " + System.DateTime.Now.ToString("G");
                zip.Save(ProjectFileName);
            }

            changesRegistrator.Clear();
            changed = false;
            return true;
         
        }

        /// <summary>
        /// Scans the content file of every panel on every page for the largest numeric id among
        /// news items, blog items, gallery categories and gallery items. Empty or non-numeric ids
        /// are skipped by TryParse. The result is that maximum plus one: ids "3", "7" and "x" give
        /// 8, and no numeric id at all gives 1.
        /// </summary>
        private int GetMaxItemId()
        {
            int id = 0;
            int _id;
           foreach(ValroRo.SiteModel.pages.xml.page page in pages.Pages)
            {
                foreach(ValroRo.SiteModel.pages.xml.subpage subpage in page.SubPages)
                {
                    foreach(ValroRo.SiteModel.pages.xml.panel panel in subpage.Panels)
                    {
                        switch (panel.type)
                        {
                            case PanelType.news: //news
                                {
                                    ValroRo.SiteModel.content.news.xml.news _panel = (ValroRo.SiteModel.content.news.xml.news)ValroRo.BusinessObjects.DAO.DAOManager.panelcontentdao.Load(PanelType.news, PathToProjectTemporaryRoot, panel.value);
                                    if (_panel != null)
                                    {
                                        foreach (ValroRo.SiteModel.content.news.xml.news_item item in _panel.News)
                                        {
                                            if (int.TryParse(item.id, out _id) && _id > id)
                                            {
                                                id = _id;
                                            }
                                        }
                                    }
                                    break;
                                }
                            case PanelType.news_blog: //blog
                                {
                                    ValroRo.SiteModel.content.news.xml.news_blog _panel = (ValroRo.SiteModel.content.news.xml.news_blog)ValroRo.BusinessObjects.DAO.DAOManager.panelcontentdao.Load(PanelType.news_blog, PathToProjectTemporaryRoot, panel.value);
                                    if (_panel != null)
                                    {
                                        foreach (ValroRo.SiteModel.content.news.xml.news_item_blog item in _panel.News)
                                        {
                                            if (int.TryParse(item.id, out _id) && _id > id)
                                            {
                                                id = _id;
                                            }
                                        }
                                    }
                                    break;
                                }
                            case PanelType.gallery: //gallery
                                {
                                    ValroRo.SiteModel.content.gallery2.xml.gallery _panel = (ValroRo.SiteModel.content.gallery2.xml.gallery)ValroRo.BusinessObjects.DAO.DAOManager.panelcontentdao.Load(PanelType.gallery, PathToProjectTemporaryRoot, panel.value);
                                    if (_panel != null && _panel.Categoryes != null)
                                    {
                                        for (int i = 0; i < _panel.Categoryes.Count; i++)
                                        {
                                            ValroRo.SiteModel.content.gallery2.xml.category _category = _panel.Categoryes[i] as ValroRo.SiteModel.content.gallery2.xml.category;

                                            if (int.TryParse(_category.id, out _id) && _id > id)
                                            {
                                                id = _id;
                                            }

                                            for (int j = 0; j < _category.Elements.Count; j++)
                                            {
                                                ValroRo.SiteModel.content.gallery2.xml.gallery_item item = _category.Elements[j] as ValroRo.SiteModel.content.gallery2.xml.gallery_item;
                                                if (item != null && int.TryParse(item.id, out _id) && _id > id)
                                                {
                                                    id = _id;
                                                }
                                            }
                                        }

                                    }
                                    break;
                                }
                            default:
                                break;
                        }
                    }
                }
            }

            return id + 1;
        }

        /// <summary>
        /// Rebuilds references.xml and fills in missing ids and references. Blank ids are filled
        /// from ++id, and the counter starts at GetMaxItemId's max plus one, so after a maximum of
        /// 7 the first new id is 9. Each panel content file is saved back as soon as it has been
        /// processed. Gallery panels also get their category summaries rebuilt.
        /// </summary>
        private void RegenerateItemsId()
        {
            int id = GetMaxItemId();

            ValroRo.SiteModel.references.xml.references _references = new SiteModel.references.xml.references();
            // With no page list the method returns before writing references.xml, so any existing
            // references file stays as it was.
            if (pages.Pages == null) return;
            for (int i = 0; i < pages.Pages.Count; i++)
            {
                ValroRo.SiteModel.pages.xml.page _page = pages.Pages[i] as ValroRo.SiteModel.pages.xml.page;
                string page_ref = ValroRo.BusinessObjects.Helpers.SeoConverter.ConvertToJulyRule(_page.name);

                // Only a blank reference is filled in. If the name converts to about, the
                // reference becomes /about; a reference that is already set is left unchanged.
                if (_page.reference.Trim() == string.Empty) _page.reference = string.Format("/{0}", page_ref);


                // A page with no subpages still gets one link so it can be reached. The first page
                // maps to "/", and later pages map to their reference, which starts with a slash.
                if ((_page.SubPages == null || _page.SubPages.Count == 0))
                {
                    if (i == 0)
                    {
                        _references.Links.Add(new SiteModel.references.xml.link
                        {
                            address = "/",
                            id = string.Format("{0}.{1}.{2}", i.ToString(), 0.ToString(), 0.ToString()),
                            title = _page.name
                        });

                    }
                    else
                    {
                        _references.Links.Add(new SiteModel.references.xml.link
                        {
                            address = _page.reference,
                            id = string.Format("{0}.{1}.{2}", i.ToString(), 0.ToString(), 0.ToString()),
                            title = _page.name
                        });
                    }
                }

                // The subpage reference follows the page's stored reference, while the link
                // addresses below follow page_ref. For a page whose reference is /about, whose
                // name converts to about, and a subpage team, both come out as /about/team.
                for (int j = 0; j < _page.SubPages.Count; j++)
                {
                    ValroRo.SiteModel.pages.xml.subpage _subpage = _page.SubPages[j] as ValroRo.SiteModel.pages.xml.subpage;

                    string _subpage_ref = ValroRo.BusinessObjects.Helpers.SeoConverter.ConvertToJulyRule(_subpage.seoreference);

                    _subpage.reference = string.Format("{0}/{1}", _page.reference, _subpage_ref);

                    // The id is built from positions: page 1, subpage 2 gives "1.2.0". The first
                    // subpage of the first page gets "/" as its address, which makes it the home
                    // link.
                    string id_node = string.Format("{0}.{1}.{2}", i.ToString(), j.ToString(), 0.ToString());
                    string link_node = string.Format("/{0}/{1}", page_ref, _subpage_ref);
                    string title_node = _subpage.seotitle;

                    if (i == 0 && j == 0)
                    {
                        link_node = "/";
                    }

                    _references.Links.Add(new SiteModel.references.xml.link
                    {
                        address = link_node,
                        id = id_node,
                        title = title_node
                    });

                    if (_subpage.Panels != null && _subpage.Panels.Count > 0)
                    {
                        for (int k = 0; k < _subpage.Panels.Count; k++)
                        {
                            ValroRo.SiteModel.pages.xml.panel _panel = _subpage.Panels[k] as ValroRo.SiteModel.pages.xml.panel;
                            // A panel with no content file is skipped and keeps its Categories.
                            // Any other panel has Categories cleared here, and only gallery panels
                            // refill it.
                            if (_panel.value == null || _panel.value.Trim() == string.Empty) continue;
                            _panel.Categories.Clear();

                            switch (_panel.type)
                            {
                                case PanelType.news: //news
                                    {
                                        ValroRo.SiteModel.content.news.xml.news _panel_content = (ValroRo.SiteModel.content.news.xml.news)ValroRo.BusinessObjects.DAO.DAOManager.panelcontentdao.Load(PanelType.news, PathToProjectTemporaryRoot, _panel.value);
                                        if (_panel_content != null)
                                        {
                                            foreach (ValroRo.SiteModel.content.news.xml.news_item item in _panel_content.News)
                                            {
                                                // Ids are assigned only when blank, so existing ids
                                                // are kept as they are. Item id 12 on subpage team
                                                // of page about gets the reference /about/team/12
                                                // and the link id "i.j.k.0.12". The file is saved
                                                // after the loop, so new ids persist even if
                                                // pages.xml is not saved later.
                                                if (item.id.Trim() == string.Empty) item.id = (++id).ToString();

                                                item.reference = string.Format("/{0}/{1}/{2}", page_ref, _subpage_ref, item.id);

                                                id_node = string.Format("{0}.{1}.{2}.{3}.{4}", i.ToString(), j.ToString(), k.ToString(), 0.ToString(), item.id);
                                                link_node = item.reference;
                                                title_node = item.browsertitle;

                                                _references.Links.Add(new SiteModel.references.xml.link
                                                {
                                                    address = link_node,
                                                    id = id_node,
                                                    title = title_node
                                                });

                                            }
                                            ValroRo.BusinessObjects.DAO.DAOManager.panelcontentdao.Save(_panel_content, PathToProjectTemporaryRoot, _panel.value);
                                        }
                                        break;
                                    }
                                case PanelType.news_blog: //news blog
                                    {
                                        ValroRo.SiteModel.content.news.xml.news_blog _panel_content = (ValroRo.SiteModel.content.news.xml.news_blog)ValroRo.BusinessObjects.DAO.DAOManager.panelcontentdao.Load(PanelType.news_blog, PathToProjectTemporaryRoot, _panel.value);
                                        if (_panel_content != null)
                                        {
                                            foreach (ValroRo.SiteModel.content.news.xml.news_item_blog item in _panel_content.News)
                                            {
                                                // Blog items follow the same rules as news: a blank
                                                // id takes the next counter value, and the reference
                                                // has the form /page/subpage/id.
                                                if (item.id.Trim() == string.Empty) item.id = (++id).ToString();

                                                item.reference = string.Format("/{0}/{1}/{2}", page_ref, _subpage_ref, item.id);

                                                id_node = string.Format("{0}.{1}.{2}.{3}.{4}", i.ToString(), j.ToString(), k.ToString(), 0.ToString(), item.id);
                                                link_node = item.reference;
                                                title_node = item.browsertitle;

                                                _references.Links.Add(new SiteModel.references.xml.link
                                                {
                                                    address = link_node,
                                                    id = id_node,
                                                    title = title_node
                                                });

                                            }
                                            ValroRo.BusinessObjects.DAO.DAOManager.panelcontentdao.Save(_panel_content, PathToProjectTemporaryRoot, _panel.value);
                                        }
                                        break;
                                    }
                                case PanelType.gallery: //gallery
                                    {
                                        ValroRo.SiteModel.content.gallery2.xml.gallery _panel_content = (ValroRo.SiteModel.content.gallery2.xml.gallery)ValroRo.BusinessObjects.DAO.DAOManager.panelcontentdao.Load(PanelType.gallery, PathToProjectTemporaryRoot, _panel.value);
                                        if (_panel_content != null && _panel_content.Categoryes != null)
                                        {
                                            for (int k2 = 0; k2 < _panel_content.Categoryes.Count; k2++)
                                            {
                                                ValroRo.SiteModel.content.gallery2.xml.category _category = _panel_content.Categoryes[k2] as ValroRo.SiteModel.content.gallery2.xml.category;
                                                
                                                // Categories draw from the same counter as items. A
                                                // category named Summer, converted to summer, gets
                                                // the address /about/team/summer and the id
                                                // "i.j.k.k2", with no item part.
                                                if (_category.id.Trim() == string.Empty) _category.id = (++id).ToString();

                                                string category_ref = ValroRo.BusinessObjects.Helpers.SeoConverter.ConvertToJulyRule(_category.name);

                                                id_node = string.Format("{0}.{1}.{2}.{3}", i.ToString(), j.ToString(), k.ToString(), k2.ToString());
                                                link_node = string.Format("/{0}/{1}/{2}", page_ref, _subpage_ref, category_ref);
                                                title_node = _category.browsertitle;

                                                _references.Links.Add(new SiteModel.references.xml.link
                                                {
                                                    address = link_node,
                                                    id = id_node,
                                                    title = title_node
                                                });

                                                // The panel in pages.xml keeps one summary per
                                                // gallery category, holding its name and footermenu,
                                                // in content-file order.
                                                _panel.Categories.Add(new SiteModel.pages.xml.category_skin
                                                {
                                                    name = _category.name,
                                                    footermenu = _category.footermenu
                                                });



                                                for (int j2 = 0; j2 < _category.Elements.Count; j2++)
                                                {
                                                    ValroRo.SiteModel.content.gallery2.xml.gallery_item item = _category.Elements[j2] as ValroRo.SiteModel.content.gallery2.xml.gallery_item;

                                                    if (item != null)
                                                    {
                                                        // Gallery item references add the category segment.
                                                        // Item 15 becomes /about/team/summer/15, with the
                                                        // link id "i.j.k.k2.15". Elements that are not
                                                        // gallery items get no id and no link.
                                                        if (item.id.Trim() == string.Empty) item.id = (++id).ToString();
                                                        
                                                        item.reference = string.Format("/{0}/{1}/{2}/{3}", page_ref, _subpage_ref, category_ref, item.id);

                                                        id_node = string.Format("{0}.{1}.{2}.{3}.{4}", i.ToString(), j.ToString(), k.ToString(), k2.ToString(), item.id);
                                                        link_node = item.reference;
                                                        title_node = item.browsertitle;

                                                        _references.Links.Add(new SiteModel.references.xml.link
                                                        {
                                                            address = item.reference,
                                                            id = id_node,
                                                            title = item.browsertitle
                                                        });

                                                    }
                                                    
                                                    #region Workaround for length of mp3-files

                                                    // Audio items whose len is null or empty get it from
                                                    // mp3helper.GetLen on the media file in the asset
                                                    // folder. Existing values are kept, so the value is
                                                    // computed once and stored when the content file is
                                                    // saved below.
                                                    if (item is ValroRo.SiteModel.content.gallery2.xml.gallery_item_simple_audio)
                                                    {
                                                        if ((item as ValroRo.SiteModel.content.gallery2.xml.gallery_item_simple_audio).len == "" || (item as ValroRo.SiteModel.content.gallery2.xml.gallery_item_simple_audio).len == null)
                                                        {
                                                            (item as ValroRo.SiteModel.content.gallery2.xml.gallery_item_simple_audio).len = mp3helper.GetLen(string.Format(@"{0}\{1}", PathToAssets, (item as ValroRo.SiteModel.content.gallery2.xml.gallery_item_simple_audio).media));
                                                        }
                                                    }

                                                    #endregion
                                                }

                                            }
                                            ValroRo.BusinessObjects.DAO.DAOManager.panelcontentdao.Save(_panel_content, PathToProjectTemporaryRoot, _panel.value);
                                        }
                                        break;
                                    }
                                default:
                                    break;
                            }


                        }
                    }



                }


            }

            #region Save References
            {
                // references.xml in bin\data is rewritten on each pages save from the links
                // collected above. No entries from the previous file are carried over.
                string fileName = string.Format(@"{0}\{1}\{2}", PathToProjectTemporaryRoot, "bin\\data", "references.xml");
                ObjectXMLSerializer<ValroRo.SiteModel.references.xml.references>.Save(_references, fileName);
            }
            #endregion



        }

        #endregion

        #region Process Template Elements

        /// <summary>
        /// Both accessors go straight to preloaderdao on disk. Setting the value marks Changed
        /// without registering a model, so SaveXMLs has nothing to write for it, and the archive
        /// picks up the file already written.
        /// </summary>
        public string Preloader
        {
            get
            {
                return ValroRo.BusinessObjects.DAO.DAOManager.preloaderdao.GetFile(PathToProjectTemporaryRoot);
            }
            set
            {
                ValroRo.BusinessObjects.DAO.DAOManager.preloaderdao.SetFile(value, PathToProjectTemporaryRoot);
                changed = true;
            }
        }

        /// <summary>
        /// Same behaviour as Preloader, through librarydao: the file is written immediately, and
        /// only the Changed flag records it.
        /// </summary>
        public string Library
        {
            get
            {
                return ValroRo.BusinessObjects.DAO.DAOManager.librarydao.GetFile(PathToProjectTemporaryRoot);
            }
            set
            {
                ValroRo.BusinessObjects.DAO.DAOManager.librarydao.SetFile(value, PathToProjectTemporaryRoot);
                changed = true;
            }
        }

        #endregion

        #region Media Library

        /// <summary>
        /// Null until GetMediaItems runs. RegisterNewMedia and DeleteMedia update it only when it
        /// is not null. It is assigned on the worker thread that runs the scan.
        /// </summary>
        private List<MediaLibraryModel.LibraryItem> mediaItems;
        public List<MediaLibraryModel.LibraryItem> MediaItems
        {
            get { return mediaItems; }
        }


        public event EventHandler<ProcessProgressEventArgs> getMediaProgressChanged;
        public event EventHandler<ProcessErrorEventArgs> getMediaProcessError;

        protected void OnGetMediaProgressChanged(object sender, ProcessProgressEventArgs e)
        {
            EventHandler<ProcessProgressEventArgs> handler = getMediaProgressChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }


        protected void OnGetMediaProcessError(object sender, ProcessErrorEventArgs e)
        {
            EventHandler<ProcessErrorEventArgs> handler = getMediaProcessError;
            if (handler != null)
            {
                handler(sender, e);
            }
        }


        /// <summary>
        /// Returns at once and scans on a thread pool thread. Progress and error events are raised
        /// from that thread.
        /// </summary>
        public IAsyncResult BeginGetMedia(AsyncCallback callback, object state)
        {
            GetMediaAsyncResult asyncResult = new GetMediaAsyncResult(callback, state);
            System.Threading.ThreadPool.QueueUserWorkItem(GetMediaCallback, asyncResult);
            return asyncResult;
        }

        /// <summary>
        /// A null argument returns an empty list. Otherwise the call waits for the scan and returns
        /// its Result. After a failed scan the error event has already been raised, and the
        /// callback has not assigned Result.
        /// </summary>
        public List<ValroRo.BusinessObjects.MediaLibraryModel.LibraryItem> EndGetMedia(IAsyncResult ar)
        {
            List<ValroRo.BusinessObjects.MediaLibraryModel.LibraryItem> result = new List<ValroRo.BusinessObjects.MediaLibraryModel.LibraryItem>();
            if (ar != null)
            {
                var asyncResult = ar as GetMediaAsyncResult;
                if (asyncResult != null)
                {
                    using (asyncResult)
                    {
                        asyncResult.AsyncWait.WaitOne();
                        result = asyncResult.Result;
                    }
                }
                else
                {
                    throw new ArgumentNullException("IAsyncResult parameter is null.");
                }
            }
            return result;
        }

        /// <summary>
        /// On an exception the error is reported and Result is left unassigned. The finally still
        /// calls Complete, so EndGetMedia does not wait forever.
        /// </summary>
        private void GetMediaCallback(object state)
        {
            var asyncResult = state as GetMediaAsyncResult;

            try
            {               
                asyncResult.Result = GetMediaItems();
            }
            catch (Exception ex)
            {
                ProcessErrorEventArgs _e = new ProcessErrorEventArgs();
                _e.Error = ex.ToString();
                OnGetMediaProcessError(this, _e);
            }
            finally
            {
                asyncResult.Complete();
            }
        }

        /// <summary>
        /// Collects the content file names named by panels. A file shared by several panels appears
        /// several times, which does not affect the Contains checks that use the list.
        /// </summary>
        private List<string> GetUsedXMLs()
        {
            List<string> result = new List<string>();
            foreach (ValroRo.SiteModel.pages.xml.page page in pages.Pages)
            {
                foreach (ValroRo.SiteModel.pages.xml.subpage subpage in page.SubPages)
                {
                    foreach (ValroRo.SiteModel.pages.xml.panel panel in subpage.Panels)
                    {
                        if (panel.value != null && panel.value != string.Empty)
                        {
                            result.Add(panel.value);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Finds the asset names in use by reading, as plain text, every panel XML in use plus
        /// global.xml, footer.xml, playlist.xml and pages.xml. Files that do not exist are skipped.
        /// The settings XML is not read.
        /// </summary>
        private List<string> GetUsedAssets(List<string> usedXmls)
        {

            List<string> result = new List<string>();

            // Matches a name that follows a quote or slash and ends at a closing quote, has no
            // quote or slash inside, and ends in jpg, png, mp3, flv or swf, ignoring case.
            // media="assets/photo%5B0%5D.jpg" yields photo%5B0%5D.jpg. A .bmp name cannot match,
            // so bmp assets are always listed as unused.
            Regex reg = new Regex(@"(""|/)(?<filename>[^""/]*(jpg|png|mp3|flv|swf))""", RegexOptions.IgnoreCase);
            List<string> _paths = new List<string>();


            foreach (string xml in usedXmls)
            {
                _paths.Add(string.Format("{0}\\bin\\data\\panels\\{1}", PathToProjectTemporaryRoot, xml));
            }
            _paths.Add(string.Format(@"{0}\bin\data\{1}", PathToProjectTemporaryRoot, "global.xml"));
            _paths.Add(string.Format(@"{0}\bin\data\{1}", PathToProjectTemporaryRoot, "footer.xml"));
            _paths.Add(string.Format(@"{0}\bin\data\{1}", PathToProjectTemporaryRoot, "playlist.xml"));
            _paths.Add(string.Format(@"{0}\bin\data\{1}", PathToProjectTemporaryRoot, "pages.xml"));




            foreach (string fileName in _paths)
            {
                if (System.IO.File.Exists(fileName))
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(fileName))
                    {
                        string content = sr.ReadToEnd();
                        sr.Close();
                        MatchCollection mc = reg.Matches(content);
                        foreach (Match m in mc)
                        {
                            result.Add(m.Groups["filename"].ToString());
                        }
                    }
                }
            }
            // Decodes the bracket escapes, so photo%5B0%5D.jpg becomes photo[0].jpg and matches
            // the names made by CopyAndRenameMedia.
            for (int i = 0; i < result.Count; i++)
            {
                result[i] = result[i].Replace("%5B", "[");
                result[i] = result[i].Replace("%5D", "]");
            }

            return result;
        }

        /// <summary>
        /// Builds a library item for one newly copied asset and appends it, marked unused until the
        /// next full scan. Nothing is added when the list has not been built or the extension is
        /// not jpg, bmp, png, mp3, flv or swf. Images are opened to read their size and make a
        /// thumbnail 64 pixels high: an 800x600 image gives 64*800/600 = 85 pixels wide.
        /// </summary>
        private void RegisterNewMedia(string fileName)
        {
            if (MediaItems == null) return;

            string item_ext = System.IO.Path.GetExtension(fileName);

            string ext = item_ext.Trim(new char[] { '.' }).ToLower();
            ValroRo.BusinessObjects.MediaLibraryModel.LibraryItem item = null;
            switch (ext)
            {
                case "jpg":
                case "bmp":
                case "png":
                    string size = "N/A";
                    int thumbSize = 64;
                    using (System.Drawing.Image img = System.Drawing.Image.FromFile(System.IO.Path.GetFullPath(fileName)))
                    {
                        size = string.Format(@"{0}x{1}", img.Width.ToString(), img.Height.ToString());
                        item = new ValroRo.BusinessObjects.MediaLibraryModel.ImageLibraryItem
                        {
                            Extension = ext,
                            Name = System.IO.Path.GetFileNameWithoutExtension(fileName),
                            Size = new System.IO.FileInfo(fileName).Length.ToString(),
                            Used = false,
                            ImageSize = size,
                            Thumb = img.GetThumbnailImage(thumbSize * img.Width / img.Height, thumbSize, null, new IntPtr())
                        };
                        break;
                    }
                case "mp3":
                    item = new ValroRo.BusinessObjects.MediaLibraryModel.SoundLibraryItem
                    {
                        Extension = ext,
                        Name = System.IO.Path.GetFileNameWithoutExtension(fileName),
                        Size = new System.IO.FileInfo(fileName).Length.ToString(),
                        Used = false
                    };
                    break;
                case "flv":
                    item = new ValroRo.BusinessObjects.MediaLibraryModel.VideoLibraryItem
                    {
                        Extension = ext,
                        Name = System.IO.Path.GetFileNameWithoutExtension(fileName),
                        Size = new System.IO.FileInfo(fileName).Length.ToString(),
                        Used = false
                    };
                    break;
                case "swf":
                    item = new ValroRo.BusinessObjects.MediaLibraryModel.FlashLibraryItem
                    {
                        Extension = ext,
                        Name = System.IO.Path.GetFileNameWithoutExtension(fileName),
                        Size = new System.IO.FileInfo(fileName).Length.ToString(),
                        Used = false
                    };
                    break;
            }
            if (item != null)
            {
                MediaItems.Add(item);
            }
        
        }

        /// <summary>
        /// Lists the top level of the asset folder, which excludes files in gallery[n] subfolders,
        /// together with the panels folder. It makes one item per known extension, sets Used from
        /// the scans above, and replaces mediaItems with the result.
        /// </summary>
        private List<ValroRo.BusinessObjects.MediaLibraryModel.LibraryItem> GetMediaItems()
        {
            List<ValroRo.BusinessObjects.MediaLibraryModel.LibraryItem> result = new List<ValroRo.BusinessObjects.MediaLibraryModel.LibraryItem>();
            List<string> usedXml = GetUsedXMLs();
            List<string> usedAssets = GetUsedAssets(usedXml);
            string[] _assets = System.IO.Directory.GetFiles(PathToAssets);
            string[] _xml = System.IO.Directory.GetFiles(string.Format(@"{0}\bin\data\panels", PathToProjectTemporaryRoot).Replace(@"\\", @"\"));
            string[] items = new string[_assets.Length + _xml.Length];
            _assets.CopyTo(items, 0);
            _xml.CopyTo(items, _assets.Length);


            for (int i = 0; i < items.Length; i++)
            {
                ProcessProgressEventArgs pea = new ProcessProgressEventArgs();
                // Progress is taken before each file: four files report 0, 25, 50 and 75, and this
                // loop never reports 100. The double divisor gives real division before the int
                // cast truncates.
                pea.Progress = (int)((i * 100) / ((double)items.Length));
                pea.CurrentAction = string.Format("Procesing: {0}", items[i].Substring(items[i].LastIndexOf('\\')+1));
                OnGetMediaProgressChanged(this, pea);

                string ext = System.IO.Path.GetExtension(items[i]).Trim(new char[] { '.' }).ToLower();
                ValroRo.BusinessObjects.MediaLibraryModel.LibraryItem item;

                switch (ext)
                {
                    case "jpg":
                    case "bmp":
                    case "png":
                        string size = "N/A";
                        int thumbSize = 64;
                        // The using block releases the image file once its size and thumbnail have
                        // been read, so the asset can be deleted or overwritten afterwards.
                        using (System.Drawing.Image img = System.Drawing.Image.FromFile(System.IO.Path.GetFullPath(items[i])))
                        {
                            size = string.Format(@"{0}x{1}", img.Width.ToString(), img.Height.ToString());
                            item = new ValroRo.BusinessObjects.MediaLibraryModel.ImageLibraryItem
                            {
                                Extension = ext,
                                Name = System.IO.Path.GetFileNameWithoutExtension(items[i]),
                                Size = new System.IO.FileInfo(items[i]).Length.ToString(),
                                Used = usedAssets.Contains(System.IO.Path.GetFileName(items[i])),
                                ImageSize = size,
                                Thumb = img.GetThumbnailImage(thumbSize * img.Width / img.Height, thumbSize, null, new IntPtr())
                            };
                            result.Add(item);
                            break;
                        }
                    case "mp3":
                        item = new ValroRo.BusinessObjects.MediaLibraryModel.SoundLibraryItem
                        {
                            Extension = ext,
                            Name = System.IO.Path.GetFileNameWithoutExtension(items[i]),
                            Size = new System.IO.FileInfo(items[i]).Length.ToString(),
                            Used = usedAssets.Contains(System.IO.Path.GetFileName(items[i]))
                        };
                        result.Add(item);
                        break;
                    case "flv":
                        item = new ValroRo.BusinessObjects.MediaLibraryModel.VideoLibraryItem
                        {
                            Extension = ext,
                            Name = System.IO.Path.GetFileNameWithoutExtension(items[i]),
                            Size = new System.IO.FileInfo(items[i]).Length.ToString(),
                            Used = usedAssets.Contains(System.IO.Path.GetFileName(items[i]))
                        };
                        result.Add(item);
                        break;
                    case "xml":
                        item = new ValroRo.BusinessObjects.MediaLibraryModel.XMLLibraryItem
                        {
                            Extension = ext,
                            Name = System.IO.Path.GetFileNameWithoutExtension(items[i]),
                            Size = new System.IO.FileInfo(items[i]).Length.ToString(),
                            Used = usedXml.Contains(System.IO.Path.GetFileName(items[i]))
                        };
                        result.Add(item);
                        break;
                    case "swf":
                        item = new ValroRo.BusinessObjects.MediaLibraryModel.FlashLibraryItem
                        {
                            Extension = ext,
                            Name = System.IO.Path.GetFileNameWithoutExtension(items[i]),
                            Size = new System.IO.FileInfo(items[i]).Length.ToString(),
                            Used = usedAssets.Contains(System.IO.Path.GetFileName(items[i]))
                        };
                        result.Add(item);
                        break;
                }
            }

            mediaItems = result;
            return result;
        }

        #endregion

        #region FTP Upload

        public event EventHandler<ProcessProgressEventArgs> ftpUploadProgressChanged;
        public event EventHandler<ProcessErrorEventArgs> ftpUploadProcessError;

        protected void OnFtpUploadProgressChanged(object sender, ProcessProgressEventArgs e)
        {
            EventHandler<ProcessProgressEventArgs> handler = ftpUploadProgressChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected void OnFtpUploadProcessError(object sender, ProcessErrorEventArgs e)
        {
            EventHandler<ProcessErrorEventArgs> handler = ftpUploadProcessError;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Set by CancelAsyncFtpUpload from another thread. It is checked after the queue is built
        /// and before each file, so a file already being sent finishes first.
        /// </summary>
        private bool UploadCanceled = false;

        private string TemplateID;
        private string OrderID;

        public IAsyncResult BegingFtpUpload(bool OnlyFreshFiles, string _Serial, AsyncCallback callback, object state)
        {
            // The flag is reset here, so a cancel requested before this call has no effect on the
            // new upload.
            UploadCanceled = false;
            FtpUploadAsyncResult asyncResult = new FtpUploadAsyncResult(OnlyFreshFiles, _Serial, callback, state);
            System.Threading.ThreadPool.QueueUserWorkItem(FtpUploadCallback, asyncResult);
            return asyncResult;
        }

        public bool EndFtpUpload(IAsyncResult ar)
        {

            bool result = false;
            if (ar != null)
            {
                var asyncResult = ar as FtpUploadAsyncResult;
                if (asyncResult != null)
                {
                    using (asyncResult)
                    {
                        asyncResult.AsyncWait.WaitOne();
                        result = asyncResult.Result;
                    }
                }
                else
                {
                    throw new ArgumentNullException("IAsyncResult parameter is null.");
                }
            }
            return result;
        }

        /// <summary>
        /// On an exception the error is reported and Result is left unassigned. The finally still
        /// calls Complete, so EndFtpUpload returns.
        /// </summary>
        private void FtpUploadCallback(object state)
        {
            var asyncResult = state as FtpUploadAsyncResult;

            try
            {
                asyncResult.Result = InternalFtpUpload(asyncResult.onlyFreshFiles, asyncResult.Serial);
            }
            catch (Exception e)
            {
                ProcessErrorEventArgs ea = new ProcessErrorEventArgs();
                ea.Error = e.ToString();
                OnFtpUploadProcessError(this, ea);
            }
            finally
            {
                asyncResult.Complete();
            }
        }

        /// <summary>
        /// Only raises the flag. The worker stops at its next check and returns false.
        /// </summary>
        public void CancelAsyncFtpUpload()
        {
            UploadCanceled = true;
        }

        /// <summary>
        /// True when the log lists at least one modified file, such as a file copied through
        /// CopyMedia since the last complete upload.
        /// </summary>
        public bool PresentModifiedFiles()
        {
            return ValroRo.BusinessObjects.DAO.DAOManager.logdao.Load(PathToProjectTemporaryRoot).files.Count > 0;
        }

        /// <summary>
        /// Runs the ProjectManager.CheckTemplate check first: a nonzero code or an exception is
        /// reported and returns false before any file is sent. It then queues files, either the
        /// logged ones or everything under bin, and uploads them in order. The first failed file
        /// stops the upload, returns false and leaves the log untouched.
        /// </summary>
        protected bool InternalFtpUpload(bool _onlyFreshFiles, string _serial)
        {
            try
            {
                int check = ProjectManager.CheckTemplate(TemplateID, OrderID, _serial, settings.ftpsettings.ftpIp);
                if (check != 0)
                {
                    ProcessErrorEventArgs _e = new ProcessErrorEventArgs();
                    // The nonzero check code is passed to handlers inside the message, as in
                    // "Upload error code = 3".
                    _e.Error = string.Format("Upload error code = {0}", check);
                    OnFtpUploadProcessError(this, _e);
                    return false;
                }
            }
            catch (Exception ex)
            {
                ProcessErrorEventArgs _e = new ProcessErrorEventArgs();
                _e.Error = string.Format("Upload error: {0}", ex.ToString());
                OnFtpUploadProcessError(this, _e);
                return false;
            }



            List<ValroRo.BusinessObjects.Helpers.FTPSettings> _queue = new List<ValroRo.BusinessObjects.Helpers.FTPSettings>();
            ValroRo.SiteModel.projectsettings.xml.log _log = ValroRo.BusinessObjects.DAO.DAOManager.logdao.Load(PathToProjectTemporaryRoot);

            ProcessProgressEventArgs listProgress = new ProcessProgressEventArgs();
            listProgress.CurrentAction = "Generate file list";
            listProgress.Progress = 0;
            OnFtpUploadProgressChanged(this, listProgress);

            // Fresh mode sends only files recorded in the modification log, and skips repeated
            // entries.
            if (_onlyFreshFiles)
            {
                List<string> _procesedFiles = new List<string>();
                foreach (ValroRo.SiteModel.projectsettings.xml.projectFileInfo _pf in _log.files)
                {
                    // Duplicates are detected by folder and file name, so the same name logged
                    // under two folders queues both files.
                    if (!_procesedFiles.Contains(_pf.filePath + "\\" + _pf.fileName))
                    {
                        _procesedFiles.Add(_pf.filePath + "\\" + _pf.fileName);
                        string _path = _pf.filePath;
                        // The "bin" folder is dropped because the remote folder corresponds to
                        // the local bin folder. For example, "bin\assets" becomes "\assets", and
                        // the doubled backslash that results after joining is collapsed below;
                        // "bin" itself becomes "".
                        if (_path.ToLower() == "bin" || _path.ToLower().StartsWith(@"bin\"))
                        {
                            _path = _path.Remove(0, 3);
                        }
                        ValroRo.BusinessObjects.Helpers.FTPSettings _ftp = new ValroRo.BusinessObjects.Helpers.FTPSettings
                        {
                            Host = _settings.ftpsettings.ftpIp,
                            Passive = true,
                            Password = _settings.ftpsettings.ftpPass,
                            Port = _settings.ftpsettings.ftpPort,
                            Username = _settings.ftpsettings.ftpLogin,
                            SourceFile = string.Format(@"{0}\{1}\{2}", PathToProjectTemporaryRoot, _pf.filePath, _pf.fileName).Replace(@"\\", @"\"),
                            TargetFolder = string.Format(@"{0}\{1}", _settings.ftpsettings.ftpFolder, _path).Replace(@"\\", @"\").Replace('\\', '/')
                        }; 
                        _queue.Add(_ftp);
                    }
                }
            }
            else
            {
                // Full mode walks the whole temporary root but queues only files under root\bin.
                // The target is the file's folder relative to bin. With ftpFolder site,
                // root\bin\data\panels\a.xml goes to site/data/panels, and a file directly in bin
                // gives "site\", which becomes site/.
                List<string> _fl = GetAllFilesRecursive(PathToProjectTemporaryRoot);
                string _pathToProjectBIN = System.IO.Path.Combine(PathToProjectTemporaryRoot, "bin");
                for (int i=0;i<_fl.Count;i++)
                {
                    if (_fl[i].StartsWith(_pathToProjectBIN))
                    {
                        ValroRo.BusinessObjects.Helpers.FTPSettings _ftp = new ValroRo.BusinessObjects.Helpers.FTPSettings
                        {
                            Host = _settings.ftpsettings.ftpIp,
                            Passive = true,
                            Password = _settings.ftpsettings.ftpPass,
                            Port = _settings.ftpsettings.ftpPort,
                            Username = _settings.ftpsettings.ftpLogin,
                            SourceFile = string.Format(@"{0}", _fl[i]),
                            TargetFolder = string.Format(@"{0}\{1}", _settings.ftpsettings.ftpFolder, System.IO.Path.GetDirectoryName(_fl[i]).Remove(0, _pathToProjectBIN.Length).Trim(new char[] { '\\', '/' })).Replace(@"\\", @"\").Replace('\\', '/')
                        };
                        _queue.Add(_ftp);
                    }
                    
                }
            }
            // A cancel that arrives while the queue is being built returns false before anything
            // is sent.
            if (UploadCanceled)
            {
                return false;
            }

            ProcessProgressEventArgs startProgress = new ProcessProgressEventArgs();
            startProgress.CurrentAction = "Start uploading";
            startProgress.Progress = 0;
            OnFtpUploadProgressChanged(this, startProgress);

            for (int i = 0; i < _queue.Count; i++)
            {
                if (UploadCanceled)
                {
                    return false;
                }
                try
                {
                    // Each file is sent with its own settings, including the remote folder
                    // computed above.
                    ValroRo.BusinessObjects.Helpers.FTPHelper.UploadFileToFTP(_queue[i]);
                }

                catch (Exception ex)
                {
                    ProcessErrorEventArgs _e = new ProcessErrorEventArgs();
                    _e.Error = ex.ToString();
                    OnFtpUploadProcessError(this, _e);
                    return false;
                }

                ProcessProgressEventArgs fileProgress = new ProcessProgressEventArgs();
                fileProgress.CurrentAction = System.IO.Path.GetFileName(_queue[i].SourceFile);
                // Progress is reported after each file as i*95/count, so ten files report 0, 9, 19
                // and so on up to 85. The value 100 comes only after the log is saved.
                fileProgress.Progress = (int)(i * 95 / ((double)_queue.Count));
                OnFtpUploadProgressChanged(this, fileProgress);
            }
            // The log is cleared only after every queued file has been sent, in either mode, so
            // the next fresh upload starts from an empty log.
            _log.files.Clear();
            ValroRo.BusinessObjects.DAO.DAOManager.logdao.Save(_log, PathToProjectTemporaryRoot);
            System.Threading.Thread.Sleep(300);

            ProcessProgressEventArgs doneProgress = new ProcessProgressEventArgs();
            doneProgress.CurrentAction = "Upload completed.";
            doneProgress.Progress = 100;
            OnFtpUploadProgressChanged(this, doneProgress);
            System.Threading.Thread.Sleep(300);

            return true;
        }

        /// <summary>
        /// Walks the tree depth-first with an explicit stack instead of recursion. A directory that
        /// throws while being listed is skipped silently, along with its subtree. The order of the
        /// result is not sorted.
        /// </summary>
        protected static List<string> GetAllFilesRecursive(string startDirectory)
        {
            List<string> result = new List<string>();

            Stack<string> pending = new Stack<string>();
            pending.Push(startDirectory);
            while (pending.Count > 0)
            {
                var path = pending.Pop();
                try
                {
                    result.AddRange(Directory.GetFiles(path, "*.*"));
                    foreach (var directory in Directory.GetDirectories(path))
                    {
                        pending.Push(directory);
                    }
                }
                catch { }
            }


            return result;

        }

        #endregion

        #region BLOG

        /// <summary>
        /// Replaced with an empty list by BegingPostsDownload, then with the worker's result, which
        /// is null when the remote listing fails.
        /// </summary>
        private List<CommentInfo> newComments;
        public List<CommentInfo> NewComments
        {
            get { return newComments; }
        }

        private bool DownloadPostsCanceled = false;
        public event EventHandler<ProcessProgressEventArgs> postsDownloadProgressChanged;
        public event EventHandler<ProcessErrorEventArgs> postsDownloadProcessError;

        protected void OnPostsDownloadProgressChanged(object sender, ProcessProgressEventArgs e)
        {
            EventHandler<ProcessProgressEventArgs> handler = postsDownloadProgressChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }


        protected void OnPostsDownloadProcessError(object sender, ProcessErrorEventArgs e)
        {
            EventHandler<ProcessErrorEventArgs> handler = postsDownloadProcessError;
            if (handler != null)
            {
                handler(sender, e);
            }
        }


        public IAsyncResult BegingPostsDownload( AsyncCallback callback, object state)
            {
                // The cancel flag and the comment list are reset before queuing, so the results of
                // an earlier download are cleared as soon as this is called.
                DownloadPostsCanceled = false;
                newComments = new List<CommentInfo>();

                PostsDownloadAsyncResult asyncResult = new PostsDownloadAsyncResult( callback, state);
                System.Threading.ThreadPool.QueueUserWorkItem(PostsDownloadCallback, asyncResult);
                return asyncResult;
            }

        /// <summary>
        /// Same waiting pattern as EndSave: waits for Complete, reads Result, and disposes the
        /// async result.
        /// </summary>
        public bool EndPostsDownload(IAsyncResult ar)
        {
            bool result = false;


            if (ar != null)
            {
                var asyncResult = ar as PostsDownloadAsyncResult;
                if (asyncResult != null)
                {
                    using (asyncResult)
                    {
                        asyncResult.AsyncWait.WaitOne();
                  
                        result = asyncResult.Result;
                    }
                }
                else
                {
                    throw new ArgumentNullException("IAsyncResult parameter is null.");
                }
            }
            return result;
        }

        private void PostsDownloadCallback(object state)
        {
            var asyncResult = state as PostsDownloadAsyncResult;

            // Comments are stored both on the project and on the async result, so callers can read
            // them from either place.
            try
            {
                newComments = InternalPostsDownload();
                asyncResult.Result = DownloadPostsCanceled;
                asyncResult.Comments = newComments;
            }
            catch (Exception e)
            {
                // The error is reported to handlers, Result is set to false, and the finally still
                // completes the async result.
                ProcessErrorEventArgs ea = new ProcessErrorEventArgs();
                ea.Error = e.ToString();
                OnPostsDownloadProcessError(this, ea);
                asyncResult.Result = false;
            }
            finally
            {
                asyncResult.Complete();
            }
        }

        /// <summary>
        /// Lists the remote panels folder and downloads each file whose name starts with news_blog.
        /// Each file is parsed through panelcontentdao, and the method returns comments whose
        /// accept is not 1, each with its file name and parent post. A listing failure returns
        /// null. A download or parse error propagates to the callback.
        /// </summary>
        public List<CommentInfo> InternalPostsDownload()
        {
            // TargetFolder is built so that a folder setting of "site\" becomes site//data/panels
            // and then site/data/panels. That is where a full upload places bin\data\panels.
            ValroRo.BusinessObjects.Helpers.FTPSettings _ftp = new ValroRo.BusinessObjects.Helpers.FTPSettings
            {
                Host = settings.ftpsettings.ftpIp,
                Passive = true,
                Password = settings.ftpsettings.ftpPass,
                Port = settings.ftpsettings.ftpPort,
                Username = settings.ftpsettings.ftpLogin,
                TargetFolder = string.Format(@"{0}/{1}", settings.ftpsettings.ftpFolder, "data/panels").Replace(@"\", @"/").Replace(@"//", @"/")
            };
            List<string> files = new List<string>();
            try
            {
                files = ValroRo.BusinessObjects.Helpers.FTPHelper.GetFtpDirectoryList(_ftp);
            }
            catch (Exception)
            {
                return null;
            }

            List<CommentInfo> _newComments = new List<CommentInfo>();
            List<string> _newsXml = new List<string>();
            foreach (string _item in files)
            {
                if (_item.StartsWith("news_blog"))
                {
                    _newsXml.Add(_item);
                }
            }
            for (int i = 0; i < _newsXml.Count; i++)
            {
                ProcessProgressEventArgs fileProgress = new ProcessProgressEventArgs();
                // Progress is reported before each file, counting from zero. This loop does not
                // report 100.
                fileProgress.Progress = (int)(i * 100 / ((double)_newsXml.Count));
                OnPostsDownloadProgressChanged(this, fileProgress);

                _ftp.SourceFile = _newsXml[i];
                Stream xmlStream = ValroRo.BusinessObjects.Helpers.FTPHelper.DownloadFile(_ftp);
                ValroRo.SiteModel.content.news.xml.news_blog blog = DAO.DAOManager.panelcontentdao.Load(PanelType.news_blog, xmlStream) as ValroRo.SiteModel.content.news.xml.news_blog;
                xmlStream.Close();

                foreach (object item in blog.News)
                {
                    ValroRo.SiteModel.content.news.xml.news_item_blog _newsItem = item as ValroRo.SiteModel.content.news.xml.news_item_blog;
                    if (_newsItem != null)
                    {
                        foreach (object comment in _newsItem.Comments)
                        {
                            ValroRo.SiteModel.content.news.xml.comment _comment = comment as ValroRo.SiteModel.content.news.xml.comment;
                            if (_comment != null)
                            {
                                if (_comment.accept != 1) _newComments.Add(
                                    new CommentInfo { Comment=_comment, ParentXML = _newsXml[i], Parent= _newsItem });
                            }
                        }

                    }
                }

            }
            return _newComments;
        }

        /// <summary>
        /// Loads the local panel file named ParentXML and finds the first post whose id matches the
        /// comment's parent. It adds the comment with accept set to 1, saves the file and marks
        /// Changed. If the file or the post is not found, nothing changes.
        /// </summary>
        public void AcceptComment(CommentInfo commentInfo)
        {
            if (commentInfo.Parent is ValroRo.SiteModel.content.news.xml.news_item_blog)
            {
                ValroRo.SiteModel.content.news.xml.news_item_blog newsBlogItem = commentInfo.Parent as ValroRo.SiteModel.content.news.xml.news_item_blog;
                ValroRo.SiteModel.content.news.xml.news_blog blogItem = DAO.DAOManager.panelcontentdao.Load(PanelType.news_blog, PathToProjectTemporaryRoot, commentInfo.ParentXML) as ValroRo.SiteModel.content.news.xml.news_blog;

                if (blogItem != null)
                {
                    foreach (object item in blogItem.News)
                    {
                        ValroRo.SiteModel.content.news.xml.news_item_blog _newsItem = item as ValroRo.SiteModel.content.news.xml.news_item_blog;
                        if (_newsItem != null && _newsItem.id == newsBlogItem.id)
                        {
                            ValroRo.SiteModel.content.news.xml.comment _comment = commentInfo.Comment;
                            // accept is set on the same comment object that CommentInfo holds, so
                            // a list the caller keeps also shows it as accepted.
                            _comment.accept = 1;
                            _newsItem.Comments.Add(_comment);
                            ValroRo.BusinessObjects.DAO.DAOManager.panelcontentdao.Save(blogItem, PathToProjectTemporaryRoot, commentInfo.ParentXML);
                            changed = true;
                            return;
                        }
                    }
                }
            }
        }
        #endregion
        #region Project Download

        public event EventHandler<ProcessProgressEventArgs> loadProgressChanged;
        public event EventHandler<ProcessErrorEventArgs> loadProcessError;

        protected void OnLoadProgressChanged(object sender, ProcessProgressEventArgs e)
        {
            EventHandler<ProcessProgressEventArgs> handler = loadProgressChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected void OnLoadProcessError(object sender, ProcessErrorEventArgs e)
        {
            EventHandler<ProcessErrorEventArgs> handler = loadProcessError;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        private bool LoadCanceled = false;

        public IAsyncResult BegingLoad(string projectFileName, AsyncCallback callback, object state)
        {
            LoadCanceled = false;
            // A new temporary folder is assigned before the load is queued. The root therefore
            // points at that folder even if loading fails, and a previous project's files stay in
            // their old folder.
            PathToProjectTemporaryRoot = ValroRo.BusinessObjects.Helpers.FileSystemHelper.GetFancyTmpDirectory();
            OpenProjectAsyncResult asyncResult = new OpenProjectAsyncResult(projectFileName, callback, state);
            System.Threading.ThreadPool.QueueUserWorkItem(OpenProjectCallback, asyncResult);
            return asyncResult;
        }

        public bool EndLoad(IAsyncResult ar)

        {
            bool result = false;
            if (ar != null)
            {
                var asyncResult = ar as OpenProjectAsyncResult;
                if (asyncResult != null)
                {
                    using (asyncResult)
                    {
                        asyncResult.AsyncWait.WaitOne();
                        result = asyncResult.Result;
                    }
                }
                else
                {
                    throw new ArgumentNullException("IAsyncResult parameter is null.");
                }
            }
            return result;
        }

        /// <summary>
        /// No catch is needed because InternalLoad catches its own exceptions. The finally still
        /// releases EndLoad.
        /// </summary>
        private void OpenProjectCallback(object state)
        {
            var asyncResult = state as OpenProjectAsyncResult;

            try
            {
                asyncResult.Result = InternalLoad(asyncResult.projectFileName);
            }
            finally
            {
                asyncResult.Complete();
            }
        }

        public void CancelAsyncLoad()
        {
            LoadCanceled = true;
        }

        /// <summary>
        /// Resolves the root to a full path ending in a separator, then resolves the entry against
        /// it. The entry counts as inside only if its full path starts with the root, ignoring
        /// case. With the root C:\tmp\p1, bin/index.html is inside, and ..\x.txt resolves to
        /// C:\tmp\x.txt, outside. The trailing separator keeps C:\tmp\p10 from counting as inside
        /// C:\tmp\p1.
        /// </summary>
        private static bool IsInsideFolder(string baseDir, string entryName)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            string target = Path.GetFullPath(Path.Combine(root, entryName));
            return target.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Resets change tracking, extracts every entry, then loads the five models in order and
        /// subscribes the change handler to each. A cancel, checked between steps, returns false
        /// with whatever was already loaded. Any exception is reported, clears ProjectFileName and
        /// returns false.
        /// </summary>
        protected bool InternalLoad(string projectFileName)
        {
            try
            {
                changed = false;
                changesRegistrator.Clear();
                using (ZipFile _zip = Ionic.Zip.ZipFile.Read(projectFileName))
                {
                    for (int i = 0; i < _zip.Count; i++)
                    {
                        // Each entry is checked before it is extracted. The first entry outside
                        // the folder aborts the load through the catch below, and the entries
                        // already extracted stay on disk.
                        if (!IsInsideFolder(PathToProjectTemporaryRoot, _zip[i].FileName))
                        {
                            throw new InvalidDataException(string.Format("Project entry '{0}' points outside of the project folder.", _zip[i].FileName));
                        }
                        _zip[i].Extract(PathToProjectTemporaryRoot, ExtractExistingFileAction.OverwriteSilently);
                        ProcessProgressEventArgs unpackProgress = new ProcessProgressEventArgs();
                        // Unpacking takes 0 to 75 percent. With eight entries the values are 0, 9,
                        // 18 and so on up to 65.
                        unpackProgress.Progress = (int)(i * 75 / ((double)_zip.Count));
                        unpackProgress.CurrentAction = "Unpacking project";
                        OnLoadProgressChanged(this, unpackProgress);
                        if (LoadCanceled) return false;
                    }

                }

                if (LoadCanceled) return false;

                ProcessProgressEventArgs globalProgress = new ProcessProgressEventArgs();
                globalProgress.Progress = 80;
                globalProgress.CurrentAction = "Load global.xml";
                OnLoadProgressChanged(this, globalProgress);

                _global = ValroRo.BusinessObjects.DAO.DAOManager.globaldao.Load(PathToProjectTemporaryRoot);
                // The handler is subscribed directly rather than through the property setter. It
                // is the same handler, so later edits are tracked the same way.
                _global.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_object_PropertyChanged);

                if (LoadCanceled) return false;

                ProcessProgressEventArgs playlistProgress = new ProcessProgressEventArgs();
                playlistProgress.Progress = 85;
                playlistProgress.CurrentAction = "Load playlist.xml";
                OnLoadProgressChanged(this, playlistProgress);

                _playlist = ValroRo.BusinessObjects.DAO.DAOManager.playlistdao.Load(PathToProjectTemporaryRoot);
                _playlist.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_object_PropertyChanged);

                if (LoadCanceled) return false;

                ProcessProgressEventArgs footerProgress = new ProcessProgressEventArgs();
                footerProgress.Progress = 90;
                footerProgress.CurrentAction = "Load footer.xml";
                OnLoadProgressChanged(this, footerProgress);

                _footer = ValroRo.BusinessObjects.DAO.DAOManager.footerdao.Load(PathToProjectTemporaryRoot);
                _footer.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_object_PropertyChanged);


                ProcessProgressEventArgs pagesProgress = new ProcessProgressEventArgs();
                pagesProgress.Progress = 95;
                pagesProgress.CurrentAction = "Load pages.xml";
                OnLoadProgressChanged(this, pagesProgress);

                _pages = ValroRo.BusinessObjects.DAO.DAOManager.pagesdao.Load(PathToProjectTemporaryRoot);
                _pages.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_object_PropertyChanged);

                if (LoadCanceled) return false;

                ProcessProgressEventArgs settingsProgress = new ProcessProgressEventArgs();
                settingsProgress.Progress = 100;
                settingsProgress.CurrentAction = "Load settings.xml";
                OnLoadProgressChanged(this, settingsProgress);

                _settings = ValroRo.BusinessObjects.DAO.DAOManager.settingsdao.Load(PathToProjectTemporaryRoot);
                _settings.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_object_PropertyChanged);

                ProcessProgressEventArgs doneProgress = new ProcessProgressEventArgs();
                doneProgress.Progress = 100;
                doneProgress.CurrentAction = "Loading complete";
                OnLoadProgressChanged(this, doneProgress);

                // Set only after everything has loaded, so a later BeginSave writes back to the
                // archive that was opened.
                this.ProjectFileName = projectFileName;
            }
            catch (Exception ex)
            {
                ProcessErrorEventArgs _e = new ProcessErrorEventArgs();
                _e.Cancel = false;
                _e.Error = ex.ToString();
                OnLoadProcessError(this, _e);
                this.ProjectFileName = "";
                
                return false;
            }


            return true;
        }

        #endregion

        #region DB Download

        public event EventHandler<ProcessErrorEventArgs> dbDownloadProcessError;


        /// <summary>
        /// The total panel width and the minimum panel width used by ResizePanels. They are public
        /// fields, so callers can change them before a resize.
        /// </summary>
        public int AllPanelsSize = 1000;
        public int MinPanelSize = 200;

        // Kept outside bin: the project file holds the dump, but an upload, which sends only bin,
        // never publishes it.
        protected string RelativePathToDBBackup = @"data\backup";

        protected string DBBackupName = "backup.sql";


        protected string FullBackupPath
        {
            get {
                // With the root C:\tmp\p1 this gives C:\tmp\p1\data\backup\backup.sql.
                return string.Format(@"{0}\{1}\{2}", PathToProjectTemporaryRoot, RelativePathToDBBackup, DBBackupName).Replace(@"\\", @"\");
            }
        }



        protected void OnDbDownloadProcessError(object sender, ProcessErrorEventArgs e)
        {
            EventHandler<ProcessErrorEventArgs> handler = dbDownloadProcessError;
            if (handler != null)
            {
                handler(sender, e);
            }
        }


        /// <summary>
        /// The source address is fixed here, not read from settings. The download runs on a thread
        /// pool thread, and errors go through dbDownloadProcessError.
        /// </summary>
        public IAsyncResult BeginDatabaseDownload( AsyncCallback callback, object state)
        {
            string _url = @"http://backup-host.example/site/backup.php";
            DownloadDBAsyncResult asyncResult = new DownloadDBAsyncResult( _url, callback, state);
            System.Threading.ThreadPool.QueueUserWorkItem(DownloadDBCallback, asyncResult);
            return asyncResult;
        }

        public bool EndDatabaseDownload(IAsyncResult ar)
        {
            bool result = false;
            
            if (ar != null)
            {
                var asyncResult = ar as DownloadDBAsyncResult;
                if (asyncResult != null)
                {
                    using (asyncResult)
                    {
                        asyncResult.AsyncWait.WaitOne();
                        result = asyncResult.Result;
                    }
                }
                else
                {
                    throw new ArgumentNullException("IAsyncResult parameter is null.");
                }
            }
            return result;
        }

        /// <summary>
        /// No catch is needed because InternalDownloadHttpResponce reports its own errors. The
        /// finally releases EndDatabaseDownload.
        /// </summary>
        private void DownloadDBCallback(object state)
        {
            var asyncResult = state as DownloadDBAsyncResult;

            try
            {
                asyncResult.Result = InternalDownloadHttpResponce(asyncResult.dbUrl);
            }
            finally
            {
                asyncResult.Complete();
            }
        }

        /// <summary>
        /// Creates the backup folder if it is missing. It reads the whole response as text and
        /// writes it to FullBackupPath, replacing any earlier dump. Any exception is reported
        /// through dbDownloadProcessError and returns false.
        /// </summary>
        protected bool InternalDownloadHttpResponce(string _url)
        {
            try
            {
                if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(FullBackupPath)))
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(FullBackupPath));
                }
                System.Net.WebRequest req = System.Net.WebRequest.Create(_url);
                System.Net.WebResponse resp = req.GetResponse();
                System.IO.Stream stream = resp.GetResponseStream();
                using (System.IO.StreamReader sr = new System.IO.StreamReader(stream))
                {
                    string str = sr.ReadToEnd();
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(FullBackupPath))
                    {
                        sw.Write(str);
                    }

                }
            }
            catch (Exception ex)
            {
                ProcessErrorEventArgs _e = new ProcessErrorEventArgs();
                _e.Error = ex.ToString();
                OnDbDownloadProcessError(this, _e);
                return false;
            }
            return true;
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clears only the five model fields. Files on disk, the media list and event subscribers
        /// are left as they are.
        /// </summary>
        public void Dispose()
        {
            _global = null;
            _playlist = null;
            _footer = null;
            _pages = null;
            _settings = null;
        }
        #endregion
    }
}
