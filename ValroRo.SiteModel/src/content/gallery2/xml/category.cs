/*
 * Base for gallery categories: a name, a shopping-cart flag, an id, a footer-menu flag, a
 * reference and a browser title, all written as XML attributes. It also holds a virtual Elements
 * list, which category_audio overrides to supply storage and an XML mapping. Most setters call
 * OnPropertyChanged only on an actual change. Several members carry Browsable(false), which hides
 * them from property grids that honour that attribute.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using ValroRo.SiteModel.Attributes;
using System.ComponentModel;

namespace ValroRo.SiteModel.content.gallery2.xml
{
    [Serializable]
    [FCTypeAttributes(AttributeType.FC_Subclass, "category")]
    public class category : BaseXMLClass
    {

        /// <summary>
        /// String fields start empty rather than null, so unset values serialize as empty
        /// attributes instead of being dropped.
        /// </summary>
        private string _name = string.Empty;
        private int _shopping_cart = 0;
        private string _id = string.Empty;

  
        private int _footermenu=0;
        private string _reference = string.Empty;
        private string _browsertitle = string.Empty;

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

        [FCTypeAttributes(AttributeType.FC_Bool, "Shopping cart:", SortIndex = 20)]
        [Browsable(false)]
        [XmlAttribute]
        public int shopping_cart
        {
            get
            {
                return _shopping_cart;
            }
            set
            {
                if (_shopping_cart != value)
                {
                    _shopping_cart = value;
                    OnPropertyChanged("shopping_cart");
                }
            }
        }

        [XmlAttribute]
        [Browsable(false)]
        public string id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = System.Guid.NewGuid().ToString("N");
            }
        }

        [XmlAttribute]
        [FCTypeAttributes(AttributeType.FC_Bool, "Footer menu", SortIndex = 30)]
        [Browsable(false)]
        public int footermenu
        {
            get
            {
                return _footermenu;
            }
            set
            {
                if (_footermenu != value)
                {
                    _footermenu = value;
                    OnPropertyChanged("footermenu");
                }
            }
        }

       /// <summary>
       /// Bool view of footermenu for code, excluded from XML so the int is written only once. It
       /// reads true only for exactly 1, so footermenu 2 reads false. Setting true stores 1 and
       /// false stores 0 through footermenu's setter, so the footermenu notification fires.
       /// </summary>
       [XmlIgnore]
        public bool FooterMenu
        {
            get
            {
                return footermenu == 1;
            }
            set
            {
                footermenu = value ? 1 : 0;
            }
        }

        [Browsable(false)]
        [XmlAttribute]
        public string reference
        {
            get
            {
                return _reference;
            }
            set
            {
                if (_reference != value)
                {
                    _reference = value;
                    OnPropertyChanged("reference");
                }
            }
        }

        [FCTypeAttributes(AttributeType.FC_String, "Browser title", SortIndex = 50)]
        [XmlAttribute]
        [Browsable(false)]
        public string browsertitle
        {
            get
            {
                return _browsertitle;
            }
            set
            {
                if (_browsertitle != value)
                {
                    _browsertitle = value;
                    OnPropertyChanged("browsertitle");
                }
            }
        }

        /// <summary>
        /// Not serialized here and never initialized, so it is null until assigned; category_audio
        /// overrides it with a backing list and its own XmlArray mapping. The auto setter calls no
        /// OnPropertyChanged.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual ArrayList Elements 
        { 
            get;
            set;
        }
    }
}
