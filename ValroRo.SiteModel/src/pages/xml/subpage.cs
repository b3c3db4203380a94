/*
 * One menu page within the site. It holds a display name, a hidden reference, a footer menu flag,
 * a page header, SEO address and title, and up to three content panels. Each scalar setter reports
 * a change only when the value differs. LinksFactory builds each subpage's link address as "/"
 * plus seoreference, and its link title from seotitle.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections;

using ValroRo.SiteModel.Attributes;

namespace ValroRo.SiteModel.pages.xml
{
    #region subpage
    [System.SerializableAttribute()]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Page")]
    public class subpage : BaseXMLClass, IHaveReference
    {

        /// <summary>
        /// New pages start with placeholder text as their name.
        /// </summary>
        private string _name = "Page name here";

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [FCTypeAttributes(AttributeType.FC_String, "Name", SortIndex = 60)]
        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                if (this._name != value)
                {
                    this._name = value;
                    OnPropertyChanged("name");
                }
            }
        }
        
        /// <summary>
        /// Written as an XML attribute but hidden from the property grid. It starts empty.
        /// </summary>
        string _reference = "";

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Browsable(false)]
        public string reference
        {
            get
            {
                return this._reference;
            }
            set
            {
                if (this._reference != value)
                {
                    this._reference = value;
                    OnPropertyChanged("reference");
                }
            }
        }          

        /// <summary>
        /// Defaults to 1, which puts the page in the footer menu. The int is shown as a Bool by the
        /// editor.
        /// </summary>
        int _footermenu = 1;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Browsable(false)]
        [FCTypeAttributes(AttributeType.FC_Bool, "Footer menu", SortIndex = 70)]
        public int footermenu
        {
            get
            {
                return this._footermenu;
            }
            set
            {
                if (this._footermenu != value)
                {
                    this._footermenu = value;
                    OnPropertyChanged("footermenu");
                }
            }
        }

        [DisplayName("Footer menu enable")]
        [XmlIgnore]
        public bool FooterMenuEnable
        {
            // Only exactly 1 counts as enabled: 0 gives false, and so does 2. This is read-only
            // and left out of the XML.
            get
            {
                return _footermenu == 1;
            }
        }


        /// <summary>
        /// A new page gets a header whose enable value is 1.
        /// </summary>
        pageheader _pageheader = new pageheader()
        {
            enable = 1
        };

        [Browsable(false)]
        [FCTypeAttributes(AttributeType.FC_Subclass, "Pageheader", SortIndex = 80)]
        public pageheader pageheader
        {
            get
            {
                return _pageheader;
            }
            set
            {
                // This compares references, so only assigning a different pageheader object
                // reports a change.
                if (_pageheader != value)
                {
                    this._pageheader = value;
                    this.OnPropertyChanged("pageheader");
                }
            }
        }

        /// <summary>
        /// LinksFactory turns this into the link address, so the default gives "/seoreference". The
        /// first subpage of the first page gets "/" instead.
        /// </summary>
        string _seoreference = "seoreference";

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string seoreference
        {
            get
            {
                return this._seoreference;
            }
            set
            {
                if (this._seoreference != value)
                {
                    this._seoreference = value;
                    OnPropertyChanged("seoreference");
                }
            }
        }

        /// <summary>
        /// Used as the link title by LinksFactory. Its default text is the same as seoreference's
        /// default.
        /// </summary>
        string _seotitle = "seoreference";

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string seotitle
        {
            get
            {
                return this._seotitle;
            }
            set
            {
                if (this._seotitle != value)
                {
                    this._seotitle = value;
                    OnPropertyChanged("seotitle");
                }
            }
        }


        /// <summary>
        /// Serialized as a panels list of panel elements. The editor limits it to three panels, but
        /// the list itself accepts any number.
        /// </summary>
        private ArrayList panels = new ArrayList();

        [XmlArray("panels")]
        [System.Xml.Serialization.XmlArrayItemAttribute("panel", typeof(panel))]
        [FCTypeAttributes(AttributeType.FC_ClassCollection, "Panel list", SortIndex = 90, MaxSizeCollectionClass=3)]
        public ArrayList Panels
        {
            get
            {
                return this.panels;
            }
            set
            {
                this.panels = value;
                OnPropertyChanged("Panels");
            }
        }



    }
    #endregion
}
