/*
 * Background settings that add an image path and a colour to the enable, value, alignment and
 * scale chain, shown as an expandable object in property grids. Its value property hides the
 * string value inherited from EnableValue and uses its own field.
 */
using System;

using System.ComponentModel;
using System.Xml.Serialization;
using ValroRo.SiteModel.Attributes;

namespace ValroRo.SiteModel.@global.xml
{
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Background settings")]
    public class bg : EnableValueAlignScales
    {
        /// <summary>
        /// Separate from the base field, so code holding the object as EnableValue reads and writes
        /// the inherited value, not this one.
        /// </summary>
        string _value;
        [XmlAttribute]
        [FCTypeAttributes(AttributeType.FC_MediaPath, "Image", SortIndex = 60)]
        public string value
        {
            get { return _value; }
            set
            {
                if (_value != value)
                {
                    _value = value;
                    this.OnPropertyChanged("value");
                }
            }
        }

        /// <summary>
        /// Starts as an empty string, unlike value, which starts null.
        /// </summary>
        string _color = "";
        [XmlAttribute]
        [FCTypeAttributes(AttributeType.FC_Color, "Color", SortIndex = 70)]
        public string color
        {
            get { return _color; }
            set
            {
                if (_color != value)
                {
                    _color = value;
                    this.OnPropertyChanged("color");
                }
            }
        }
    }
}
