/*
 * Serializable subitem of a gallery item: a name, a thumbnail path and a default flag, each
 * written as an XML attribute. Each setter calls OnPropertyChanged with the property name only
 * when the new value differs from the stored one.
 */
using System;
using System.Xml.Serialization;
using ValroRo.SiteModel.Attributes;

namespace ValroRo.SiteModel.content.gallery.xml
{
    [Serializable]
    [XmlRoot("subitem", Namespace = "")]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Subitem settings")]
    public class subitem_gallery_simple: BaseXMLClass
    {
        /// <summary>
        /// Starts as an empty string rather than null, so an unset name is still written as an
        /// empty attribute instead of being omitted.
        /// </summary>
        string _name = string.Empty;
        [FCTypeAttributes(AttributeType.FC_String, "Name", SortIndex = 10)]
        [XmlAttribute]
        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("name");
                }
            }
        }


        string _thumb = string.Empty;
        [XmlAttribute]
        [FCTypeAttributes(AttributeType.FC_MediaPath, "thumb", SortIndex = 20)]
        public string thumb
        {
            get
            {
                return _thumb;
            }
            set
            {
                if (_thumb != value)
                {
                    _thumb = value;
                    OnPropertyChanged("thumb");
                }
            }
        }


        private int _default;
        /// <summary>
        /// Maps to the XML attribute default, because default is a C# keyword; the notification
        /// still uses the name default_.
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_Bool, "default", SortIndex = 30)]
        [XmlAttribute("default")]
        public int default_
        {
            get
            {
                return _default;
            }
            set
            {
                if (_default != value)
                {
                    _default = value;
                    OnPropertyChanged("default_");
                }
            }
        }

    }
}
