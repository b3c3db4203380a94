/*
 * Models one news entry for XML serialisation under the root news_item. Plain attributes such as
 * id, flags, links, browser title and publish date are stored directly, while the title,
 * description and body are held as XmlCDataSection so their HTML is written inside CDATA. Each of
 * those three has a string twin marked XmlIgnore for the editor: reading it returns the section's
 * text, and writing it builds a new section and raises PropertyChanged under the serialised
 * property's name. The other setters notify only when the value differs.
 */
using System;
using System.Xml.Serialization;
using System.Xml;



using ValroRo.SiteModel.Attributes;
using System.ComponentModel;

namespace ValroRo.SiteModel.content.news.xml
{
    [Serializable]
    [XmlRoot("news_item")]
    [FCTypeAttributes(AttributeType.FC_Subclass, "News item")]
    public class news_item : BaseXMLClass,IHaveReference
    {

        string _id = string.Empty;
        /// <summary>
        /// Defaults to 1, so the more info button is on for a new item; external below defaults to
        /// 0.
        /// </summary>
        int _moreinfo = 1;
        string _manualreference = string.Empty;
        string _reference = string.Empty;
        string _browsertitle = string.Empty;
        /// <summary>
        /// Captured at construction, so an item deserialised without a date attribute keeps the
        /// time it was loaded.
        /// </summary>
        DateTime _date = DateTime.Now;
        /// <summary>
        /// Each section starts empty, created from a new XmlDocument, so the string twins read an
        /// empty string instead of failing before anything is assigned.
        /// </summary>
        XmlCDataSection _title = new XmlDocument().CreateCDataSection("");
        XmlCDataSection _description = new XmlDocument().CreateCDataSection("");
        XmlCDataSection _newsbody = new XmlDocument().CreateCDataSection("");

        [XmlAttribute]
        [Browsable(false)]
        public string id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    _id = value;
                    this.OnPropertyChanged("id");
                }
            }
        }

        [FCTypeAttributes(AttributeType.FC_Bool, "More info button", SortIndex = 20)]
        [XmlAttribute]
        [Browsable(false)]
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
        [FCTypeAttributes(AttributeType.FC_Bool, "Open in a new window", SortIndex = 30)]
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

        [FCTypeAttributes(AttributeType.FC_BrowserReference, "Page URL", SortIndex = 50)]
        [Browsable(false)]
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

        /// <summary>
        /// Together with browsertitle and date, one of the three properties here not hidden by
        /// Browsable(false); unlike them it has no FCTypeAttributes.
        /// </summary>
        [DisplayName("Reference")]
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

        [FCTypeAttributes(AttributeType.FC_String, "Browser title", SortIndex = 55)]
        [DisplayName("Browser title")]
        [XmlAttribute]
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

        [FCTypeAttributes(AttributeType.FC_Datetime, "Publish date", SortIndex = 60)]
        [DisplayName("Publish date")]
        [XmlAttribute]
        public DateTime date
        {
            get { return _date; }
            set
            {
                if (_date != value)
                {
                    _date = value;
                    this.OnPropertyChanged("date");
                }
            }
        }

       /// <summary>
       /// Serialised as an element holding the CDATA node; the comparison is by reference, so a new
       /// section with the same text still notifies.
       /// </summary>
       [Browsable(false)]
        // Serialisation
        public XmlCDataSection title
        {
            get { return _title; }
            set
            {
                if (this._title != value)
                {
                    _title = value;
                    this.OnPropertyChanged("title");
                }
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        [FCTypeAttributes(AttributeType.FC_HTMLContent, "News title", SortIndex = 70)]
        public string strTitleInfo
        {
            // Reads the text of the current section, so title must not be null at this point.
            get { return _title.Value; }
            set
            {
                    // Always replaces the section and notifies, even for unchanged text: assigning
                    // "Hi" twice raises two events, both named "title".
                    _title = new XmlDocument().CreateCDataSection(value);
                    this.OnPropertyChanged("title");
            }
        }

        [Browsable(false)]
        // Serialisation
        public XmlCDataSection description
        {
            get { return _description; }
            set
            {
                if (this._description != value)
                {
                    _description = value;
                    this.OnPropertyChanged("description");
                }
            }
        }

        [XmlIgnore]
        [FCTypeAttributes(AttributeType.FC_HTMLContent, "Brief news description", SortIndex = 80)]
        [Browsable(false)]
        public string strDescriptionInfo
        {
            // Same pattern as strTitleInfo; the event is raised as "description", the serialised
            // name.
            get { return _description.Value; }
            set
            {
                _description = new XmlDocument().CreateCDataSection(value);
                this.OnPropertyChanged("description");
            }
        }

        [Browsable(false)]
        // Serialisation
        public XmlCDataSection body
        {
            // The field is named _newsbody, but the XML element and the event name are both body.
            get { return _newsbody; }
            set
            {
                if (this._newsbody != value)
                {
                    _newsbody = value;
                    this.OnPropertyChanged("body");
                }
            }
        }

        [FCTypeAttributes(AttributeType.FC_HTMLContent, "News content", SortIndex = 90)]
        [XmlIgnore]
        
        [Browsable(false)]
        public string strNewsbodyInfo
        {
            // Edits through this twin raise "body", matching the serialised property rather than
            // this one.
            get { return _newsbody.Value; }
            set
            {
                _newsbody = new XmlDocument().CreateCDataSection(value);
                this.OnPropertyChanged("body");
            }
        }

      
    }
}
