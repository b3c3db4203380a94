/*
 * Keeps a log of file modifications in a log.xml file under a root folder, through the base
 * CommonDAO. Load never returns null: a failed or empty read is replaced by a fresh log, which is
 * saved at once. RegisterFileModification loads the log, appends one entry and saves it again on
 * every call.
 */
using System;
using System.Collections.Generic;
using ValroRo.SiteModel.projectsettings.xml;
using System.IO;


namespace ValroRo.BusinessObjects.DAO
{
	public class logdao : CommonDAO<log>
	{
		protected override string fileName
		{
			get { return "log.xml"; }
		}

		public override void Save(log obj, string _pathToTemporaryRoot)
		{
			ObjectXMLSerializer<object>.SaveAnyXML(obj, FilePath(_pathToTemporaryRoot));
		}

		public override log Load(string _pathToTemporaryRoot)
		{
			log result = null;
			try
			{
				result = base.Load(_pathToTemporaryRoot);
			}
			catch (Exception)
			{
				result = null;
			}
			if (result == null)
			{
				result = new log();
				Save(result, _pathToTemporaryRoot);
			}
			return result;
		}

		public void RegisterFileModification(string filePath, string _pathToTemporaryRoot)
		{
			// Files outside the root are ignored; the check is a plain string prefix test.
			if (filePath.StartsWith(_pathToTemporaryRoot))
			{
				log log = Load(_pathToTemporaryRoot);

				string dir = Path.GetDirectoryName(filePath);
				// Example: root C:\tmp and file C:\tmp\bin\data\x.xml give directory
				// C:\tmp\bin\data, then \bin\data after the removal, and bin\data after the trim.
				dir = dir.Remove(0, _pathToTemporaryRoot.Length).Trim('\\').Trim('/').Replace('/', '\\');

				projectFileInfo descr;
				
				descr = new projectFileInfo();
				descr.fileModification = DateTime.Now;
				descr.filePath = dir;
				descr.fileName = Path.GetFileName(filePath);
				log.files.Add(descr);

				Save(log, _pathToTemporaryRoot);
			}
		}

	}
}
