/*
 * Represents a menu page with name and reference attributes, footer and main menu flags, and a
 * subpages list, all serialized by XmlSerializer. The flags are stored as 0/1 ints for the XML and
 * hidden from the property grid. The bool wrappers, which XmlSerializer skips, are shown in the
 * grid and write back through the int setters. reference also satisfies IHaveReference.
 */
using System;
using System.Xml;
using System.Collections;
using ValroRo.SiteModel.content;
using ValroRo.SiteModel.Attributes;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ValroRo.SiteModel.pages.xml
{
    /// <summary>
    /// Summary description for page.
    /// </summary>
    [Serializable]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Menu Item")]
    public class page : BaseXMLClass, IHaveReference
    {
        /// <summary>
        /// New pages start with placeholder text rather than an empty name.
        /// </summary>
        private string _name = "Page name here";
        /// <summary>
        /// Name
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_String, "Name", SortIndex=60)]
        [XmlAttribute]
        public string name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("name");
                }
            }
        }

        /// <summary>
        /// Hidden from the grid but still written as an attribute. It starts empty, and the setter
        /// raises a change only when the text changes.
        /// </summary>
        private string _reference = "";
        /// <summary>
        /// Page reference (SEO url). Not shown in the property grid
        /// </summary>
        [Browsable(false)]
        [FCTypeAttributes(AttributeType.FC_String, "SEO Url")]
        [XmlAttribute]
        public string reference
        {
            get { return _reference; }
            set
            {
                if (_reference != value)
                {
                    _reference = value;
                    OnPropertyChanged("reference");
                }
            }
        }

        /// <summary>
        /// Both menu flags default to 1, so both are enabled on a new page.
        /// </summary>
        private int _footermenu = 1;
        /// <summary>
        /// Footer menu enable flag
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_Bool, "Footer menu", SortIndex = 70)]
        [Browsable(false)]
        [XmlAttribute]
        public int footermenu
        {
            set
            {
                if (_footermenu != value)
                {
                    _footermenu = value;
                    OnPropertyChanged("footermenu");
                }
            }
            get
            {
                return _footermenu;
            }
        }

        /// <summary>
        /// Blank for xml
        /// </summary>
        [XmlIgnore]
        [DisplayName("Footer menu enable")]
        public bool FooterMenuEnable
        {
            get
            {
                // Only exactly 1 reads as enabled. A footermenu of 2 loaded from XML gives false
                // here, and writing false then stores 0.
                return _footermenu == 1;
            }
            set
            {
                // Goes through footermenu, so the change is raised as "footermenu".
                footermenu = value ? 1 : 0;
            }
        }

        private int _mainmenu = 1;
        /// <summary>
        /// Main menu enable flag
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_Bool, "Main menu", SortIndex = 80)]
        [Browsable(false)]
        [XmlAttribute]
        public int mainmenu
        {
            set
            {
                if (_mainmenu != value)
                {
                    _mainmenu = value;
                    OnPropertyChanged("mainmenu");
                }
            }
            get
            {
                return _mainmenu;
            }
        }

        /// <summary>
        /// Blank for xml
        /// </summary>
        [XmlIgnore]
        [DisplayName("Main menu enable")]
        public bool MainMenuEnable
        {
            get
            {
                // Same rule as FooterMenuEnable: any value other than 1 reads as false.
                return _mainmenu == 1;
            }
            // Like FooterMenuEnable, goes through the mainmenu setter and its change notification.
            set
            {
                mainmenu = value ? 1 : 0;
            }
        }

        /// <summary>
        /// Only subpage entries map to subpage elements. Replacing the list raises SubPages, while
        /// adding to it raises nothing from this class.
        /// </summary>
        ArrayList _subpages = new ArrayList();
        /// <summary>
        /// Submenu items list
        /// </summary>
        [XmlArray("subpages")]
        [XmlArrayItem("subpage", typeof(subpage))]
        [FCTypeAttributes(AttributeType.FC_ClassCollection, "Page list", SortIndex=90)]
        [DisplayName("Page list")]
        public ArrayList SubPages
        {
            get { return _subpages; }
            set 
            {
                // Null is accepted and notified, and the getter then returns null.
                _subpages = value;
                OnPropertyChanged("SubPages");
            }
        }
    }
}
