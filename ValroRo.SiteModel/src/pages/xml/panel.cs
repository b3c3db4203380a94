/*
 * One content panel on a page. It has a size, a panel type (news, news with comments, gallery,
 * plain text, or text with a contact form), a link to the XML file holding its content, and a
 * hidden list of category entries. Changing the type discards both the content link and the
 * categories, because they belong to the previous kind of panel. Set type first, then value and
 * Categories.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Xml.Schema;

using ValroRo.SiteModel.Attributes;
using ValroRo.SiteModel.content.gallery.xml;
using ValroRo.SiteModel.content.news.xml;

namespace ValroRo.SiteModel.pages.xml
{
    #region panel
    [FCTypeAttributes(AttributeType.FC_Subclass, "Panel")]
    [System.SerializableAttribute()]
    public class panel : BaseXMLClass
    {

        /// <summary>
        /// Defaults to 800. The editor bounds it to 0–1000, but the setter itself stores any int.
        /// </summary>
        private int _size = 800;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [FCTypeAttributes(AttributeType.FC_Int, "Size", MinValue = 0, MaxValue = 1000, SortIndex = 60)]
        public int size
        {
            get
            {
                return _size;
            }
            set
            {
                if (_size != value)
                {
                    this._size = value;
                    OnPropertyChanged("size");
                }
            }
        }

        private PanelType _type;

        [FCTypeAttributes(AttributeType.FC_Enum, "Type", SortIndex = 70)]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [EnumDisplayValue(EnumValue = "news", DisplayValue = "News block")]
        [EnumDisplayValue(EnumValue = "news_blog", DisplayValue = "News block with comments")]
        [EnumDisplayValue(EnumValue = "gallery", DisplayValue = "Gallery block")]
        [EnumDisplayValue(EnumValue = "simple", DisplayValue = "Simple text block")]
        [EnumDisplayValue(EnumValue = "simple_contactform", DisplayValue = "Simple text block with contact form")]
        public PanelType type
        {
            get
            {
                return _type;
            }
            set
            {
                // Set to a different type, for example news changed to gallery, this clears value
                // through its property, which reports a "value" change if it was non-empty. It
                // then empties the existing Categories list without reporting a change for it.
                // Only after that is "type" reported. Setting the same type again leaves
                // everything intact.
                if (_type != value)
                {
                    this._type = value;
                    this.value = string.Empty;
                    Categories.Clear();

                    OnPropertyChanged("type");
                }
            }
        }

        /// <summary>
        /// Holds the reference to the panel's XML content file, and starts empty.
        /// </summary>
        private string _value = "";

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [FCTypeAttributes(AttributeType.FC_LinkToXMLFile, "XML Content", SortIndex = 90)]
        [DisplayName("XML Content")]
        public string value
        {
            get
            {
                return _value;
            }
            set
            {
                if (_value != value)
                {
                    this._value = value;
                    OnPropertyChanged("value");
                }
            }
        }


        /// <summary>
        /// Entries are serialized as category elements of type category_skin. Browsable(false)
        /// keeps the list out of the property grid.
        /// </summary>
        private ArrayList categories = new ArrayList();

        [XmlArray("categories")]
        [System.Xml.Serialization.XmlArrayItemAttribute("category", typeof(category_skin))]
        [Browsable(false)]
        public ArrayList Categories
        {
            get
            {
                return this.categories;
            }
            set
            {
                this.categories = value;
                OnPropertyChanged("Categories");
            }
        }
    }
    #endregion

}
