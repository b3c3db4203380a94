/*
 * Header settings that add a link url and a media path to EnableValue, both written as XML
 * attributes.
 */
using System;
using System.Xml;
using ValroRo.SiteModel.Attributes;
using System.Xml.Serialization;

namespace ValroRo.SiteModel.pages.xml
{
    /// <summary>
    /// Page header settings.
    /// </summary>
    [Serializable]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Header")]
    public class pageheader : EnableValue
    {
        /// <summary>
        /// url and _value start as null rather than empty. XmlSerializer omits a null attribute, so
        /// an unset header writes neither.
        /// </summary>
        private string _url;
        /// <summary>
        /// Url
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_String, "Url", SortIndex = 60)]
        [XmlAttribute]
        public string url
        {
            get { return _url; }
            set
            {
                if (_url != value)
                {
                    _url = value;
                    OnPropertyChanged("url");
                }
            }
        }

        private string _value;
        /// <summary>
        /// Path to file
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_MediaPath, "Path")]
        [XmlAttribute]
        public string value
        {
            get { return _value; }
            set
            {
                // Inside this setter, value means the incoming argument, not the property, so this
                // compares the field with the new value as the other setters do.
                if (_value != value)
                {
                    _value = value;
                    OnPropertyChanged("value");
                }
            }
        }

    }
}
