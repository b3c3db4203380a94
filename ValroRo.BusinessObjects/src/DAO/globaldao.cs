namespace ValroRo.BusinessObjects.DAO
{
    using System.IO;
    using System.Text.RegularExpressions;
    using ValroRo.BusinessObjects.Helpers;
    using ValroRo.SiteModel;
    using ValroRo.SiteModel.global.xml;

    public class globaldao : CommonDAO<globalxml>
    {
        #region Fields

        protected override string fileName
        {
            get
            {
                return "global.xml";
            }
        }

        #endregion Fields

        #region Methods



        /// <summary>
        /// global.xml is saved and logged first; then the background colour is copied into
        /// bin\index.html.
        /// </summary>
        public override void Save(globalxml obj, string _pathToTemporaryRoot)
        {
            base.Save(obj, _pathToTemporaryRoot);
			string buffer = string.Empty;
			string pathToIndex = _pathToTemporaryRoot + "\\bin\\index.html";
			using (StreamReader sr = new StreamReader(pathToIndex))
			{
				buffer = sr.ReadToEnd();
				// Replaces CSS "background-color: x;" and bgcolor: "x" values, keeping the text
				// around them; "${1}" keeps a colour's leading digits out of the group number.
				Regex reBgStyleColor = new Regex(@"(background-color:[\s]*)([^;]*)(;)");
				Regex reBgColor = new Regex(@"(bgcolor:[\s]*"")([^""]*)("")");
				buffer = reBgStyleColor.Replace(buffer, string.Format(@"${{1}}{0}$3", obj.bg.color));
				buffer = reBgColor.Replace(buffer, string.Format(@"${{1}}{0}$3", obj.bg.color));
			}

			// An empty index.html is left untouched and is not logged.
			if (buffer != string.Empty)
			{
                using (StreamWriter sw = new StreamWriter(pathToIndex))
                {
                    sw.Write(buffer);
                DAOManager.logdao.RegisterFileModification(pathToIndex, _pathToTemporaryRoot);
                }
            }
        }


        #endregion Methods
    }
}
