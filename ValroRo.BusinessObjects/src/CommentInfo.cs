/*
 * Holds a news comment together with a parent object and a parent string, as plain settable
 * properties.
 */
using System.Xml.Serialization;
using ValroRo.SiteModel.content.news.xml;
using ValroRo.SiteModel;

namespace ValroRo.BusinessObjects
{
	public class CommentInfo
	{
		public string ParentXML { get; set; }
		public object Parent { get; set; }
		public comment Comment { get; set; }
	}
}
