/*
 * Root data document holding a list of links, written as links/link with link as the only mapped
 * type.
 */
using System;
using System.Collections;
using ValroRo.SiteModel.Attributes;
using System.Xml.Serialization;

namespace ValroRo.SiteModel.references.xml
{
    /// <summary>
    /// Summary description for references.
    /// </summary>
    [Serializable]
    [XmlRoot("data")]
    public class references:BaseXMLClass
	{
        ArrayList _links = new ArrayList();
        /// <summary>
        /// Link list
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_ClassCollection, "Link's list")]
        [XmlArray("links")]
        [XmlArrayItem("link", typeof(link))]
        public ArrayList Links
        {
            get { return _links; }
            // Replacing the list notifies Links, but changes within the list do not.
            set { _links = value;OnPropertyChanged("Links"); }
        }
	}
}
