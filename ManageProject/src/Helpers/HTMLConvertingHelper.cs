/*
 * Converts HTML between a form whose image sources are absolute file paths and one whose sources
 * point into a relative assets folder. ConvertToRelative lowercases a set of tags and keeps only
 * the body content. It adds pixel sizes to unsized images, copies outside image files into the
 * project and rewrites their paths, then quotes and reorders attributes. ConvertToAbsolute
 * rewrites assets sources against the folder of the project's index page.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ValroRo.SiteModel;
using System.IO;

namespace ManageProject.Helpers
{
	/// <summary>
	/// Converting html content helper
	/// </summary>
	public class HTMLConvertingHelper
	{
        /// <summary>
        /// Captures the src value of an img tag into the url group; it is applied
        /// case-insensitively to the unmodified input.
        /// </summary>
        private static string patternUrl = "<[iI][mM][gG][^>]*[sS][rR][cC]\\S*=\\S*\"(?<url>[^\">]*)\"[^>]*>";

        /// <summary>
        /// Converts text to relative path and images sizes
        /// </summary>
		public static string ConvertToRelative(string _source, string _absolutePath)
		{
            string _result = _source;

            // Line breaks are removed first so that the dot in the patterns below can span the
            // whole text.
            _result = _result.Replace("\n", "");
            _result = _result.Replace("\r", "");
            _result = _result.Replace("<IMG", "<img");
            _result = _result.Replace("<P>", "<p>");
            _result = _result.Replace("</P>", "</p>");
            _result = _result.Replace("<BR>", "<br>");
            _result = _result.Replace("<BR/>", "<br/>");
            _result = _result.Replace("<B>", "<b>");
            _result = _result.Replace("</B>", "</b>");
            _result = _result.Replace("<TEXTFORMAT ", "<textformat ");
            _result = _result.Replace("</TEXTFORMAT>", "</textformat>");
            _result = _result.Replace("<STRONG>", "<b> ");
            _result = _result.Replace("</STRONG>", "</b> ");
            _result = _result.Replace("<FONT ", "<font ");
            _result = _result.Replace("</FONT>", "</font>");
            _result = _result.Replace("</EM>", "</em>");
            _result = _result.Replace("<EM>", "<em>");
            _result = _result.Replace("<U>", "<u>");
            _result = _result.Replace("</U>", "</u>");

            // Greedy matches drop everything up to the last META tag and up to the last BODY
            // opening tag, and everything from the closing BODY tag onward, leaving only the body
            // content.
            Regex _metaRegex = new Regex("(.*<META[^>]*>|.*<BODY[^>]*>|</BODY.*)", RegexOptions.IgnoreCase);
            _result = _metaRegex.Replace(_result, String.Empty);

            // Group 2 needs at least one whitespace-ended chunk between img and src. A tag written
            // as img, one space, then src is therefore not touched here or by the reordering step
            // below.
            Regex _imgSizesRegex = new Regex(@"(<img\s+)([^<|^>]*\s+)(src=""[^""]*"")([^>]*>)", RegexOptions.IgnoreCase);
            MatchCollection _imgSizesMatches = _imgSizesRegex.Matches(_result);

            foreach (Match _match in _imgSizesMatches)
            {
                string _matched = _match.Value.ToLower();
                // A tag containing any width or height text keeps its size. Other tags get the
                // file's pixel size inserted, or nothing when the file cannot be read.
                if (!_matched.Contains("width") && !_matched.Contains("height"))
                {
                    string _src = _match.Groups[3].Value.Replace("src=", "").Trim('"');

                    string _imageSizes = ImageSizes(_src);
                    string _newImageTag = String.Format("{0} {1} {2} {3} {4}",
                        _match.Groups[1].Value,
                        _match.Groups[2].Value,
                        _imageSizes,
                        _match.Groups[3].Value,
                        _match.Groups[4].Value);
                    _result = _result.Replace(_match.Value, _newImageTag);
                }
            }

            Regex _exImgMatching = new Regex(patternUrl, RegexOptions.IgnoreCase);
            // Matches are taken from the original input; each path found is then replaced wherever
            // its text appears in the result.
            MatchCollection _matches = _exImgMatching.Matches(_source);
            foreach (Match _m in _matches)
            {
                String _url = _m.Groups["url"].ToString();

                // Images already under the given path, compared case-insensitively, are left as
                // they are.
                if (_url.ToLower().Contains(_absolutePath.ToLower())) continue;

                if (_url.StartsWith("file:///"))
                {
                    _url = _url.Remove(0, 8);
                }

                if (!File.Exists(_url)) continue;

                string _newUrl;
                // The project copies the file and returns the new path, which replaces the old one
                // in the text.
                SingletonManager.Project.CopyAndRenameMedia(_url, out _newUrl);

                _result = _result.Replace(_url, _newUrl);
            }

            // Quotes bare attribute values, for example width=100 becomes width="100".
            Regex _htmlTagContentRegex = new Regex(@"([\w]+)=([^\s|^""|^>]+)", RegexOptions.IgnoreCase);
            _result = _htmlTagContentRegex.Replace(_result, "$1=\"$2\"");

            Regex _imgAttsOrdering = new Regex(@"(<img\s+)([^<|^>]*\s+)(src=""[^""]*"")([^>]*>)", RegexOptions.IgnoreCase);
            // Moves src to directly follow the img opening.
            _result = _imgAttsOrdering.Replace(_result, "$1 $3 $2 $4");

            Regex _styleRegex = new Regex(@"style=""WIDTH:\s(\d*)\w*;\s*HEIGHT:\s*(\d*)\w*""", RegexOptions.IgnoreCase);
            // Example: style="WIDTH: 100px; HEIGHT: 50px" becomes width="100" height="50"; the
            // unit is dropped.
            _result = _styleRegex.Replace(_result, "width=\"$1\" height=\"$2\"");

            Regex _srcRegex = new Regex(@"src=""[^""]*(assets[/|\\][^""]*)""", RegexOptions.IgnoreCase);
            // Trims each src to start at its assets folder. For example,
            // src="C:\site\assets\a.png" becomes src="assets\a.png", and the next line turns that
            // into assets/a.png.
            _result = _srcRegex.Replace(_result, "src=\"$1\"");
            _result = _result.Replace(@"assets\", "assets/");

			return _result;
		}

        public static string ConvertToAbsolute(string _source)
        {
            string _result = _source;
            // Example: an index page at C:\site\index.html gives C:\site\, so src="assets/a.png"
            // becomes src="C:\site\assets\a.png". Only the separator right after assets is
            // changed.
            string _filePath = Path.GetDirectoryName(SingletonManager.Project.PathToIndexHTML) + @"\";
            String _src = "src=\"assets/";
            while (_result.Contains(_src))
            {
                _result = _result.Replace("src=\"assets/", String.Format(@"src=""{0}assets\", _filePath));
            }

            // The capitalized Assets prefix is rewritten to the same lowercase assets folder.
            _src = "src=\"Assets/";
            while (_result.Contains(_src))
            {
                _result = _result.Replace(@"src=""Assets/", String.Format(@"src=""{0}assets\", _filePath));
            }

            return _result;
        }

        private static string ImageSizes(string filePath)
        {
            string sizes = String.Empty;

            // Returns an empty string when the file is missing or cannot be loaded as an image, so
            // the caller inserts nothing.
            if (!File.Exists(filePath)) return sizes;

            try
            {
                // Relative paths are resolved against the current directory, and the image is
                // disposed as soon as its size is read.
                using (System.Drawing.Image img = System.Drawing.Image.FromFile(System.IO.Path.GetFullPath(filePath)))
                {
                    sizes = String.Format("width=\"{0}\" height=\"{1}\"", img.Width.ToString(), img.Height.ToString());
                }
            }
            catch (Exception)
            {
            }

            return sizes;
        }
    }
}
