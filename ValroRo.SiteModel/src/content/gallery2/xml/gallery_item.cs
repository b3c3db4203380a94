/*
 * Models one shop gallery entry as a bindable object read and written with XmlSerializer. Scalar
 * fields become attributes, title and description become elements holding CDATA, and combobox
 * entries go under a comboboxes array. Most setters raise PropertyChanged through the base class
 * only when the value really changes. The string views of the CDATA fields and the Comboboxes
 * setter raise on every set. FCTypeAttributes give editor labels and sort order, while
 * Browsable(false) hides members from a property grid.
 */
using System.Xml.Serialization;
using System.Xml;
using System.Collections;
using System.ComponentModel;

using ValroRo.SiteModel.Attributes;

namespace ValroRo.SiteModel.content.gallery2.xml
{
    /// <summary>
    /// Shop gallery item with price, quantity limits and optional combobox choices; title and
    /// description kept as CDATA.
    /// </summary>
    public class gallery_item : BaseXMLClass,IHaveReference
    {

        string _id = string.Empty;
        /// <summary>
        /// Flags are ints so they serialize as 0/1 attributes: more info defaults to on (1) and
        /// external to off (0).
        /// </summary>
        int _moreinfo = 1;
        string _manualreference = string.Empty;
        string _reference = string.Empty;
        string _browsertitle = string.Empty;
        string _keywords = string.Empty;
        /// <summary>
        /// Price is kept as text, default "0.00", so it is stored exactly as entered.
        /// </summary>
        string _price = "0.00";
        /// <summary>
        /// Quantity starts at 1 with a maximum of 10; neither setter keeps qty within qty_max.
        /// </summary>
        int _qty = 1;
        int _qty_max = 10;
        /// <summary>
        /// Each CDATA field is built from its own new XmlDocument with empty text, so the string
        /// views can read Value before anything is assigned.
        /// </summary>
        XmlCDataSection _title = new XmlDocument().CreateCDataSection("");
        XmlCDataSection _description = new XmlDocument().CreateCDataSection("");

        [XmlAttribute]
        [Browsable(false)]
        public string  id
        {
            get { return _id; }
            set
            {
                // String != compares text, so assigning "a" twice in a row raises one event, not
                // two.
                if (_id != value)
                {
                    _id = value;
                    this.OnPropertyChanged("id");
                }
            }
        }

 
        /// <summary>
        /// FC_Bool only hints the editor; the setter accepts any int, not just 0 or 1.
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_Bool, "More info button", SortIndex = 200)]
        [Browsable(false)]
        [XmlAttribute]
        public int moreinfo
        {
            get { return _moreinfo; }
            set
            {
                if (_moreinfo != value)
                {
                    _moreinfo = value;
                    this.OnPropertyChanged("moreinfo");
                }
            }
        }

        int _external = 0;
        [XmlAttribute]
        [Browsable(false)]
        [FCTypeAttributes(AttributeType.FC_Bool, "Open in a new window", SortIndex = 300)]
        public int external
        {
            get { return _external; }
            set
            {
                if (_external != value)
                {
                    _external = value;
                    this.OnPropertyChanged("external");
                }
            }
        }

        /// <summary>
        /// Unlike reference, this property is visible in the grid and carries the Page URL editor
        /// hint; reference is hidden and has no FC attribute.
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_BrowserReference, "Page URL", SortIndex = 400)]
        [XmlAttribute]
        public string manualreference
        {
            get { return _manualreference; }
            set
            {
                if (_manualreference != value)
                {
                    _manualreference = value;
                    this.OnPropertyChanged("manualreference");
                }
            }
        }

        [Browsable(false)]
        [XmlAttribute]

        public string reference
        {
            get { return _reference; }
            set
            {
                if (_reference != value)
                {
                    _reference = value;
                    this.OnPropertyChanged("reference");
                }
            }
        }

        [XmlAttribute]
        [FCTypeAttributes(AttributeType.FC_String, "Browser title", SortIndex = 500)]
        public string browsertitle
        {
            get { return _browsertitle; }
            set
            {
                if (_browsertitle != value)
                {
                    _browsertitle = value;
                    this.OnPropertyChanged("browsertitle");
                }
            }
        }
        /// <summary>
        /// Carries an FC editor hint but is hidden from the property grid by Browsable(false).
        /// </summary>
        [XmlAttribute]
        [Browsable(false)]
        [FCTypeAttributes(AttributeType.FC_String, "Keywords", SortIndex = 600)]
        public string keywords
        {
            get { return _keywords; }
            set
            {
                if (_keywords != value)
                {
                    _keywords = value;
                    this.OnPropertyChanged("keywords");
                }
            }
        }

        /// <summary>
        /// FC_Price only tags the editor; the setter stores any string, including one that is not a
        /// number.
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_Price, "Price", SortIndex = 650)]
        [XmlAttribute]
        public string price
        {
            get { return _price; }
            set
            {
                if (_price != value)
                {
                    _price = value;
                    this.OnPropertyChanged("price");
                }
            }
        }

        /// <summary>
        /// qty has no FC attribute, so only qty_max gets an editor hint.
        /// </summary>
        [DisplayName("Quantity")]
        [XmlAttribute]
        public int qty
        {
            get { return _qty; }
            set
            {
                if (_qty != value)
                {
                    _qty = value;
                    this.OnPropertyChanged("qty");
                }
            }
        }

        /// <summary>
        /// This attribute instance keeps the constructor defaults MinValue 0 and MaxValue 1000,
        /// since no named argument overrides them.
        /// </summary>
        [DisplayName("Quantity max")]
        [XmlAttribute]
        [FCTypeAttributes(AttributeType.FC_Int, "Quantity max", SortIndex = 652)]
        public int qty_max
        {
            get { return _qty_max; }
            set
            {
                if (_qty_max != value)
                {
                    _qty_max = value;
                    this.OnPropertyChanged("qty_max");
                }
            }
        }

        /// <summary>
        /// Serialized CDATA element for the title; edited through strTitleInfo.
        /// </summary>
        [Browsable(false)]
        // Serialisation
        public XmlCDataSection title
        {
                get{return _title;}
                set
                {
                    // Reference comparison, so a new section instance always counts as a change.
                    if(this._title != value)
                    {
                        _title = value;
                        this.OnPropertyChanged("title");
                    }
                }
        }

        [FCTypeAttributes(AttributeType.FC_HTMLContent, "Title", SortIndex = 700)]
        [XmlIgnore]
        [Browsable(false)]
        public string strTitleInfo
        {
            // Reads Value of the current section, so it relies on title not having been set to
            // null.
            get { return _title.Value; }
            set
            {
                    // Every set builds a new CDATA section and raises a change even when the text
                    // is the same.
                    _title = new XmlDocument().CreateCDataSection(value);
                    // Raises "title", the serialized property name, not "strTitleInfo".
                    this.OnPropertyChanged("title");
            }
        }

        [Browsable(false)]
        // Serialisation
        public XmlCDataSection description
        {
            get{return _description;}
            set
            {
                // Reference comparison as with title: any new section instance counts as a change.
                if(this._description != value)
                {
                    _description = value;
                    this.OnPropertyChanged("description");
                }
            }
        }

        [XmlIgnore]
        [FCTypeAttributes(AttributeType.FC_HTMLContent, "Description", SortIndex = 800)]
        [Browsable(false)]
        public string strDescriptionInfo
        {
            get { return _description.Value; }
            set
            {
                // Replaces the section on each set; the serialized description element follows it.
                _description = new XmlDocument().CreateCDataSection(value);
                // Like strTitleInfo, the event names the serialized property, here "description".
                this.OnPropertyChanged("description");
            }
        }


        /// <summary>
        /// Untyped list; only combobox items are serialized, under comboboxes/combobox.
        /// </summary>
        private ArrayList _values = new ArrayList();

        /// <summary>
        /// typeof(combobox) tells the serializer how to read and write the untyped list's items;
        /// FC_ClassCollection lets the editor manage it with the default limit of 1000 items.
        /// </summary>
        [Browsable(false)]
        [XmlArrayItem("combobox", typeof(combobox))]
        [FCTypeAttributes(AttributeType.FC_ClassCollection, "Combobox list", SortIndex = 900)]
        [XmlArray("comboboxes")]
        public ArrayList Comboboxes
        {
            // Returns the live list, so edits made through it change this object directly.
            get { return _values; }
            // Replacing the list raises a change; changes to its items do not.
            set
            {
                // Any value, null included, is stored as given and returned by the getter.
                _values = value;
                this.OnPropertyChanged("Comboboxes");
            }
        }

    }
}
