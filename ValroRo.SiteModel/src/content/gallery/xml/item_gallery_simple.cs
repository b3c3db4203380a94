/*
 * Models one gallery item for XML. Scalar flags and the reference are written as attributes,
 * subitems as a subitems/subitem array, tools and buy as nested elements, and four rich-text
 * fields as XmlCDataSection nodes. Each rich-text field has a paired [XmlIgnore] string property
 * that reads the section's Value and replaces the whole section on write, raising the change under
 * the section's name. Scalar setters raise a change only when the value differs, while collection
 * and child-object setters always replace. SortIndex values order the fields from type (10) to
 * info content (500).
 */
using System;
using System.Xml;
using System.Collections;
using ValroRo.SiteModel.Attributes;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ValroRo.SiteModel.content.gallery.xml
{
    /// <summary>
    /// Content side item configuration 
    /// </summary>
    [Serializable]
    [XmlRoot("item", Namespace = "")]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Item settings")]
    public class item_gallery_simple : BaseXMLClass
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public item_gallery_simple()
        {
        }

        /// <summary>
        /// Defaults to image rather than the enum's first member, picture.
        /// </summary>
        private GalleryItemType _type = GalleryItemType.image;
        /// <summary>
        /// Picture type
        /// </summary>
        [XmlAttribute]
        [FCTypeAttributes(AttributeType.FC_Enum, "GalleryItemType", SortIndex = 10)]
        public GalleryItemType type
        {
            set
            {
                if (_type != value)
                {
                    _type = value;
                    OnPropertyChanged("type");
                }
            }
            get
            {
                return _type;
            }
        }

        /// <summary>
        /// moreinfo and external are ints tagged FC_Bool and used as 0/1 flags that default to 0.
        /// Any int is stored as given.
        /// </summary>
        private int _moreinfo;
        /// <summary>
        /// More info flag
        /// </summary>
        [XmlAttribute]
        [FCTypeAttributes(AttributeType.FC_Bool, "More info", SortIndex = 20)]
        public int moreinfo
        {
            set
            {
                if (_moreinfo != value)
                {
                    _moreinfo = value;
                    OnPropertyChanged("moreinfo");
                }
            }
            get
            {
                return _moreinfo;
            }
        }

        private int _external;
        /// <summary>
        /// External flag
        /// </summary>
        [XmlAttribute]
        [FCTypeAttributes(AttributeType.FC_Bool, "external", SortIndex = 30)]
        public int external
        {
            set
            {
                if (_external != value)
                {
                    _external = value;
                    OnPropertyChanged("external");
                }
            }
            get
            {
                return _external;
            }
        }

        /// <summary>
        /// Starts empty rather than null. The != check is an ordinary string comparison, so
        /// assigning equal text raises nothing.
        /// </summary>
        private string _reference = string.Empty;
        /// <summary>
        /// External reference
        /// </summary>
        [XmlAttribute]
        [FCTypeAttributes(AttributeType.FC_String, "reference", SortIndex=40)]
        public string reference
        {
            set
            {
                if (_reference != value)
                {
                    _reference = value;
                    OnPropertyChanged("reference");
                }
            }
            get
            {
                return _reference;
            }
        }

        /// <summary>
        /// The XmlArrayItem mapping means only subitem_gallery_simple entries can be serialized
        /// here. Setting Subitems replaces the list and raises a change even for the same
        /// reference. Add or Remove on the existing list raises nothing from this class.
        /// </summary>
        private ArrayList _subitems = new ArrayList();
        /// <summary>
        /// Subitem list
        /// </summary> 
        [XmlArray("subitems")]
        [XmlArrayItem("subitem", typeof(subitem_gallery_simple))]
        [FCTypeAttributes(AttributeType.FC_ClassCollection, "Subitem list", SortIndex = 50)]
        public ArrayList Subitems
        {
            get { return _subitems; }
            set 
            {
                _subitems = value;
                OnPropertyChanged("Subitems");
            }
        }

        private tools _tools = new tools();
        /// <summary>
        /// Common element settings
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_Subclass, "tools", SortIndex = 100)]
        public tools tools
        {
            get { return _tools; }
            // Replacing tools hooks the inherited _object_PropertyChanged handler to the new
            // object's PropertyChanged event. This setter raises no change of its own.
            set 
            {
                _tools = value;
                _tools.PropertyChanged += new PropertyChangedEventHandler(_object_PropertyChanged);
            }
        }

        private buy _buy = new buy();
        /// <summary>
        /// Settings for buy button
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_Subclass, "buy", SortIndex = 110)]
        public buy buy
        {
            get { return _buy; }
            // Same pattern as tools: the handler is subscribed to the new buy object, and the
            // setter itself sends no notification.
            set 
            {
                _buy = value;
                _buy.PropertyChanged += new PropertyChangedEventHandler(_object_PropertyChanged);
            }
        }

        /// <summary>
        /// Each section is created from a throwaway XmlDocument to get a node with empty text, so
        /// the getters return a non-null section unless a caller assigns null.
        /// </summary>
        private XmlCDataSection _shortinfo = new XmlDocument().CreateCDataSection(string.Empty);
        /// <summary>
        /// Short info
        /// </summary>
        public XmlCDataSection shortinfo
        {
            set
            {
                // XmlCDataSection has no equality overload, so this compares references. A new
                // section holding the same text still counts as a change.
                if (_shortinfo != value)
                {
                    _shortinfo = value;
                    OnPropertyChanged("shortinfo");
                }
            }
            get
            {
                return _shortinfo;
            }
        }

        /// <summary>
        /// Short information content 
        /// </summary>
        [XmlIgnore]
        [FCTypeAttributes(AttributeType.FC_HTMLContent, "short info", SortIndex = 200)]
        public string strShortInfo
        {
            // Reads through the current section, so it expects shortinfo to be non-null. A null
            // section would make this getter throw.
            get { return _shortinfo.Value; }
            set 
            {
                // Always builds a new section and raises "shortinfo", even when the text is
                // unchanged. For example, setting "<b>Sale</b>" yields a section whose Value is
                // exactly "<b>Sale</b>", written as CDATA so the markup is not escaped.
                _shortinfo = new XmlDocument().CreateCDataSection(value);
                OnPropertyChanged("shortinfo");
            }
        }

        private XmlCDataSection _keywords = new XmlDocument().CreateCDataSection(string.Empty);
        /// <summary>
        /// Item keywords
        /// </summary>
        public XmlCDataSection keywords
        {
            set
            {
                if (_keywords != value)
                {
                    _keywords = value;
                    OnPropertyChanged("keywords");
                }
            }
            get
            {
                return _keywords;
            }
        }

        /// <summary>
        /// Keywords information content 
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_HTMLContent, "keywords", SortIndex = 300)]
        [XmlIgnore]
        public string strKeywords
        {
            get { return _keywords.Value; }
            set 
            {
                // As with strShortInfo, a fresh section is built every time and the change is
                // reported as keywords, the name of the serialized property.
                _keywords = new XmlDocument().CreateCDataSection(value);
                OnPropertyChanged("keywords");
            }
        }

        private XmlCDataSection _title = new XmlDocument().CreateCDataSection(string.Empty);
        /// <summary>
        /// Title
        /// </summary>
        public XmlCDataSection title
        {
            set
            {
                if (_title != value)
                {
                    _title = value;
                    OnPropertyChanged("title");
                }
            }
            get
            {
                return _title;
            }
        }

        /// <summary>
        /// Title content 
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_HTMLContent, "title content", SortIndex = 400)]
        [XmlIgnore]
        public string strTitle
        {
            get { return _title.Value; }
            set
            {
                // Reports the change as title, the serialized property, not as strTitle.
                _title = new XmlDocument().CreateCDataSection(value);
                OnPropertyChanged("title");
            }
        }

        private XmlCDataSection _info = new XmlDocument().CreateCDataSection(string.Empty);
        /// <summary>
        /// Info 
        /// </summary>
        public XmlCDataSection info
        {
            set
            {
                if (_info != value)
                {
                    _info = value;
                    OnPropertyChanged("info");
                }
            }
            get
            {
                return _info;
            }
        }


        /// <summary>
        /// Info content 
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_HTMLContent, "info content", SortIndex = 500)]
        [XmlIgnore]
        public string strInfo
        {
            get { return _info.Value; }
            set
            {
                // Same replace-and-notify step for info. The notification fires whether or not the
                // text differs.
                _info = new XmlDocument().CreateCDataSection(value);
                OnPropertyChanged("info");
            }
        }
    }
}
