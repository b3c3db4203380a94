using System.Xml.Serialization;

using ValroRo.SiteModel.content.configitems;
using ValroRo.SiteModel.Attributes;


namespace ValroRo.SiteModel.content.news.xml
{
}
