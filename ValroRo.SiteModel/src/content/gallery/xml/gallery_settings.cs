/*
 * Holds gallery paging and thumbnail-info settings, serialized as attributes of a gallery_settings
 * element in no namespace. Each setter stores the value and raises a change only when the new
 * value differs, so reassigning the same number raises nothing.
 */
using System;
using System.Xml;
using ValroRo.SiteModel.Attributes;
using System.Xml.Serialization;

namespace ValroRo.SiteModel.content.gallery.xml
{
    /// <summary>
    /// Gallery settings
    /// </summary>
    [Serializable]
    [XmlRoot("gallery_settings", Namespace = "" )]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Gallery settings")]
    public class gallery_settings : BaseXMLClass
    {
        /// <summary>
        /// Defaults to 6 thumbs per page. The setter accepts any int, including zero or negatives.
        /// </summary>
        private int _thumb_per_page = 6;
        /// <summary>
        /// Thumb per page
        /// </summary>
        [XmlAttribute]
        [FCTypeAttributes(AttributeType.FC_Int, "Thumb per page")]
        public int thumb_per_page
        {
            set
            {
                if (_thumb_per_page != value)
                {
                    _thumb_per_page = value;
                    OnPropertyChanged("thumb_per_page");
                }
            }
            get
            {
                return _thumb_per_page;
            }
        }

        /// <summary>
        /// Kept as an int but tagged FC_Bool, so it is used as a 0/1 flag. It defaults to 0.
        /// </summary>
        private int _thumbinfo;
        /// <summary>
        /// Thumb info
        /// </summary>
        [XmlAttribute]
        [FCTypeAttributes(AttributeType.FC_Bool, "Thumb info")]
        public int thumbinfo
        {
            set
            {
                if (_thumbinfo != value)
                {
                    _thumbinfo = value;
                    OnPropertyChanged("thumbinfo");
                }
            }
            get
            {
                return _thumbinfo;
            }
        }
    }
}
