/*
 * Holds one block of rich text for a page, together with its position relative to the main
 * content. The text is kept as an XML CDATA section so that its HTML markup is serialized without
 * escaping. The strInfo string is the editable view of that section, and it is left out of the
 * XML. The value property is what actually gets written.
 */
using System;

using System.Xml;
using System.Xml.Serialization;


using ValroRo.SiteModel.Attributes;

namespace ValroRo.SiteModel.content
{
    #region textblock
    [FCTypeAttributes(AttributeType.FC_Subclass, "Block content")]
    [System.Serializable()]
    public class textblock : BaseXMLClass
    {

        /// <summary>
        /// The position is written as an XML attribute. The editor labels its enum members top and
        /// bottom as over and under the main content.
        /// </summary>
        private TextBlockPosition _position;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [FCTypeAttributes(AttributeType.FC_Enum, "Textblock position", SortIndex = 60)]
        [EnumDisplayValue(EnumValue = "top", DisplayValue = "Over main content")]
        [EnumDisplayValue(EnumValue = "bottom", DisplayValue = "Under main content")]
        public TextBlockPosition position
        {
            get
            {
                return this._position;
            }
            set
            {
                if (this._position != value)
                {
                    this._position = value;
                    OnPropertyChanged("position");
                }
            }
        }




        /// <summary>
        /// Starts as an empty CDATA section, so strInfo returns "" on a fresh instance rather than
        /// failing.
        /// </summary>
        private XmlCDataSection _value = new XmlDocument().CreateCDataSection("");

        public XmlCDataSection value
        {
            get
            {
                return _value;
            }
            set
            {
                // This compares references, so assigning a new section that holds the same text
                // still counts as a change.
                if (_value != value)
                {
                    this._value = value;
                    OnPropertyChanged("value");
                }
            }
        }


        [FCTypeAttributes(AttributeType.FC_HTMLContent, "Content", SortIndex = 70)]
        [XmlIgnore()]
        public string strInfo
        {
            get
            {
                return _value.Value;
            }
            // Each write replaces the whole CDATA section and reports a "value" change, even when
            // the text is unchanged. Both the raw section and the string view therefore report
            // under the same property name.
            set
            {
                _value = new XmlDocument().CreateCDataSection(value);
                OnPropertyChanged("value");
            }
        }
    }
    #endregion

}
