/*
 * Creates, reads, writes and lists XML content files for site panels under a project's
 * bin\data\panels folder. Three static lookup maps tie each panel type to a file name prefix, an
 * XML model type and a template file in bin\data\_templates. Each write goes through Save or a
 * file copy and is followed by an entry in the modification log kept by DAOManager.logdao, so the
 * log grows on every call. Callers pass the temporary root folder to every method.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ValroRo.SiteModel;
using ValroRo.SiteModel.content.simple.xml;
using ValroRo.SiteModel.content.news.xml;
using ValroRo.SiteModel.content.gallery2.xml;
using System.IO;
using ValroRo.BusinessObjects.Helpers;
using ValroRo.SiteModel.projectsettings.xml;


namespace ValroRo.BusinessObjects.DAO
{
	public class panelcontentdao
	{
		/// <summary>
		/// These folders are relative to the root; doubled backslashes from joining them are
		/// collapsed when the path is built.
		/// </summary>
		protected string RelativePathForPanelContent = "bin\\data\\panels";
		protected string RelativePathForPanelTemplates = "bin\\data\\_templates";
		
	
		private static Dictionary<PanelType, string> contentToFileNamePattern;
		private static Dictionary<PanelType, Type> contentTypeToXMLType;
		private static Dictionary<PanelType, string> contentTypeToTemplateFile;

		/// <summary>
		/// Unlike FullPath this does not trim; for example, root C:\tmp and a.xml give
		/// C:\tmp\bin\data\panels\a.xml.
		/// </summary>
		protected string FullName(string _pathToTemporaryRoot, string _fileName)
		{
			string result = string.Format("{0}\\{1}", FullPath(_pathToTemporaryRoot), _fileName);
			return result.Replace("\\\\", "\\"); 
			
		}

		protected string FullTemplateName(string _pathToTemporaryRoot, string _fileName)
		{
			string result = string.Format("{0}\\{1}\\{2}", _pathToTemporaryRoot, RelativePathForPanelTemplates, _fileName);
			return result.Replace("\\\\", "\\").Trim('\\'); ; 
			
		}

		/// <summary>
		/// With root C:\tmp\ the join gives C:\tmp\\bin\data\panels, which Replace turns into
		/// C:\tmp\bin\data\panels; Trim then strips any leading or trailing backslash.
		/// </summary>
		protected string FullPath(string _pathToTemporaryRoot)
		{
			string result = string.Format("{0}\\{1}", _pathToTemporaryRoot, RelativePathForPanelContent);
			return result.Replace("\\\\", "\\").Trim('\\');; 
			
		}

		public bool Exist(string _pathToTemporaryRoot, string _fileName)
		{
			return File.Exists(FullName(_pathToTemporaryRoot, _fileName));
		}

		/// <summary>
		/// Returns null when the panel type has no XML type in the map, or when the loaded object
		/// is not a BaseXMLClass, since the cast uses as.
		/// </summary>
		public BaseXMLClass Load(PanelType _panelType, string _pathToTemporaryRoot, string _fileName)
		{
			Type contentType;
			
			if (ContentTypeToXMLType.TryGetValue(_panelType, out contentType))
			{
				return ObjectXMLSerializer<object>.LoadAnyXML(contentType, FullName(_pathToTemporaryRoot, _fileName)) as BaseXMLClass;
			}
			return null;
		}

		/// <summary>
		/// Same as the path overload, but reads the given stream instead of a file.
		/// </summary>
		public BaseXMLClass Load(PanelType _panelType, Stream _stream)
		{
			Type contentType;

			if (ContentTypeToXMLType.TryGetValue(_panelType, out contentType))
			{
				return ObjectXMLSerializer<object>.LoadAnyXML(contentType, _stream) as BaseXMLClass;
			}
			return null;
		}

		/// <summary>
		/// Writes the object, then loads the log, appends an entry with the current time, the given
		/// name and the relative content folder, and saves the log. If the XML write throws, the
		/// log is not touched.
		/// </summary>
		public void Save(object obj, string _pathToTemporaryRoot, string _fileName)
		{
			ObjectXMLSerializer<object>.SaveAnyXML(obj, FullName(_pathToTemporaryRoot, _fileName));

			SiteModel.projectsettings.xml.log log = DAOManager.logdao.Load(_pathToTemporaryRoot);
			ArrayList files = log.files;
			projectFileInfo file = new projectFileInfo();
			file.fileModification = DateTime.Now;
			file.fileName = _fileName;
			file.filePath =  RelativePathForPanelContent;
			files.Add(file);

			DAOManager.logdao.Save(log, _pathToTemporaryRoot);
		}

		/// <summary>
		/// Returns only the bare file name, or an empty string when the panel type has no prefix or
		/// no XML type. The new file holds a default-constructed model object and is logged through
		/// Save.
		/// </summary>
		public string CreateEmptyContent(PanelType panelType, string _pathToTemporaryRoot)
		{
			string fileName = string.Empty;

			if (ContentToFileNamePattern.TryGetValue(panelType, out fileName))
			{
				fileName = FileSystemHelper.GetUniqueFileName(fileName, "xml", FullPath(_pathToTemporaryRoot));

				Type contentType;
				if (ContentTypeToXMLType.TryGetValue(panelType, out contentType) && contentType != null)
				{
					object obj = Activator.CreateInstance(contentType);
					Save(obj, _pathToTemporaryRoot, Path.GetFileName(fileName));

					return Path.GetFileName(fileName);
				}
			}
			return string.Empty;
		}


		/// <summary>
		/// Like CreateEmptyContent, but the new file is a copy of the panel type's template. A
		/// missing template file throws FileNotFoundException, while an unmapped type or an empty
		/// template name gives an empty string.
		/// </summary>
		public string CreateFishContent(PanelType _panelType, string _pathToTemporaryRoot)
		{
			string fileName = string.Empty;

			if (ContentToFileNamePattern.TryGetValue(_panelType, out fileName))
			{
				fileName = FileSystemHelper.GetUniqueFileName(fileName, "xml", FullPath(_pathToTemporaryRoot));

				string sourceFileName;
				if (ContentTypeToTemplateFile.TryGetValue(_panelType, out sourceFileName) && sourceFileName != string.Empty)
				{
					sourceFileName = FullTemplateName(_pathToTemporaryRoot, sourceFileName);

					if (File.Exists(sourceFileName))
					{
						// The copy overwrites any existing file, and RegisterFileModification logs
						// it only when this path starts with the root.
						File.Copy(sourceFileName, fileName, true);

						DAOManager.logdao.RegisterFileModification(fileName, _pathToTemporaryRoot);
						return Path.GetFileName(fileName);
					}
					else
					{
						throw new FileNotFoundException(string.Format("Template file not found:{0}", sourceFileName));
					}
						
				}
				
			}
			return string.Empty;
		}

		/// <summary>
		/// Creates and logs an empty file first, which yields a unique name, then overwrites it
		/// with a copy of the source file, so two log entries result.
		/// </summary>
		public string CreateNewByCopying(PanelType _panelType, string _sourceFileName, string _pathToTemporaryRoot)
		{
			string newFileName = CreateEmptyContent(_panelType, _pathToTemporaryRoot);

			string fileNameDest = FullName( _pathToTemporaryRoot, newFileName);
			string fileNameSrc = FullName(_pathToTemporaryRoot, _sourceFileName);

			File.Copy(fileNameSrc, fileNameDest, true);

			DAOManager.logdao.RegisterFileModification(fileNameDest, _pathToTemporaryRoot);

			return newFileName;
		}

		public List<string> GetContentFiles(PanelType _panelType, string _pathToTemporaryRoot)
		{
			List<string> result = new  List<string>();
			string pattern;
			if (ContentToFileNamePattern.TryGetValue(_panelType, out pattern))
			{
				// Example: prefix news gives the filter news[*].xml. Brackets are literal for
				// Directory.GetFiles, so it matches news[2].xml but not news_blog[1].xml. The
				// returned names carry no folder.
				string filter = string.Format("{0}[*].xml", pattern);
				string[] files = Directory.GetFiles(FullPath(_pathToTemporaryRoot), filter);

				foreach (string item in files)
				{
					result.Add(Path.GetFileName(item));
				}

			}
			return result;
		}

		#region properties

		/// <summary>
		/// Each map is built on first access and then shared by all instances; the three maps cover
		/// the same five panel types.
		/// </summary>
		private static Dictionary<PanelType, string> ContentToFileNamePattern
		{
			get
			{
				if (contentToFileNamePattern == null)
				{
					contentToFileNamePattern = new Dictionary<PanelType, string>();
					contentToFileNamePattern.Add(PanelType.simple, "simple");
					contentToFileNamePattern.Add(PanelType.simple_contactform, "simple_contactform");
					contentToFileNamePattern.Add(PanelType.news, "news");
					contentToFileNamePattern.Add(PanelType.news_blog, "news_blog");
					contentToFileNamePattern.Add(PanelType.gallery, "gallery");
				}
				return panelcontentdao.contentToFileNamePattern;
			}
		}

		public static Dictionary<PanelType, Type> ContentTypeToXMLType
		{
			get
			{
				if (contentTypeToXMLType == null)
				{
					contentTypeToXMLType = new Dictionary<PanelType, Type>();
					contentTypeToXMLType.Add(PanelType.simple, typeof(simple));
					contentTypeToXMLType.Add(PanelType.simple_contactform, typeof(simple_contactform));
					contentTypeToXMLType.Add(PanelType.news, typeof(news));
					contentTypeToXMLType.Add(PanelType.news_blog, typeof(news_blog));
					contentTypeToXMLType.Add(PanelType.gallery, typeof(gallery));
				}
				return panelcontentdao.contentTypeToXMLType;
			}
		}

		public static Dictionary<PanelType, string> ContentTypeToTemplateFile
		{
			get
			{
				if (contentTypeToTemplateFile == null)
				{
					contentTypeToTemplateFile = new Dictionary<PanelType, string>();
					contentTypeToTemplateFile.Add(PanelType.simple, "simple.xml");
					contentTypeToTemplateFile.Add(PanelType.simple_contactform, "simple_contactform.xml");
					contentTypeToTemplateFile.Add(PanelType.news, "news.xml");
					contentTypeToTemplateFile.Add(PanelType.news_blog, "news_blog.xml");
					contentTypeToTemplateFile.Add(PanelType.gallery, "gallery.xml");
				}
				return panelcontentdao.contentTypeToTemplateFile;
			}
		}

		
		#endregion
	}
}
