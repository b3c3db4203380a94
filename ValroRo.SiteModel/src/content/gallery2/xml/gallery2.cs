/*
 * Defines part of the second gallery model. element is a plain named holder for one string value
 * written as an XML attribute. category_image is a category that overrides Elements with its own
 * list of image items. That list is serialized as items/item and hidden from the property grid.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections;

using ValroRo.SiteModel.Attributes;

namespace ValroRo.SiteModel.content.gallery2.xml
{
    #region element
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("element")]
    [FCTypeAttributes(AttributeType.FC_Subclass, "element")]
    public class element : BaseXMLClass
    {
        /// <summary>
        /// Starts as the empty string, and the setter reports a change only when the text differs.
        /// </summary>
        private string _value = string.Empty;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [FCTypeAttributes(AttributeType.FC_String, "value")]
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
                    _value = value;
                    OnPropertyChanged("value");
                }
            }
        }
    }
    #endregion

    #region category_image
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("category_image")]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Image category")]
    public class category_image : category
    {
        /// <summary>
        /// This replaces the list behind the base Elements property, so category_image keeps its
        /// items here and not in whatever the base category stores.
        /// </summary>
        private ArrayList _values = new ArrayList();

        /// <summary>
        /// The editor attribute names a base field "media" and a filter for PNG, JPG and GIF files,
        /// and it allows several items to be created at once. Browsable(false) hides the list from
        /// the standard property grid.
        /// </summary>
        [XmlArray("items")]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", typeof(gallery_item_simple_image))]
        [FCTypeAttributes(AttributeType.FC_ClassCollection, "Element list", SortIndex = 50, MultiCreationBaseField = "media", MultiCreationFileMask = "Images (*.PNG;*.JPG;*.GIF)|*.PNG;*.JPG;*.GIF", AlowMultiCreation = true)]
        [Browsable(false)]
        public override ArrayList Elements
        {
            get
            {
                return _values;
            }
            set
            {
                _values = value;
                OnPropertyChanged("Elements");
            }
        }
    }
    #endregion
}
