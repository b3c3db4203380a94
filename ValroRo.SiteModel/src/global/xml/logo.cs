/*
 * Logo settings: an image path written as the value attribute, added to what EnableValue provides.
 */
using System;
using System.Xml.Serialization;
using ValroRo.SiteModel.Attributes;

namespace ValroRo.SiteModel.@global.xml
{
    [Serializable]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Logo settings")]
    public class logo : EnableValue
    {
        /// <summary>
        /// Null until set, so an unset logo path is left out of the XML rather than written empty.
        /// </summary>
        private string _value;

        [XmlAttribute]
        [FCTypeAttributes(AttributeType.FC_MediaPath, "Logo image", SortIndex = 50)]
        public string value
        {
            get
            {
                return _value;
            }

            set
            {
                if (this._value != value)
                {
                    this._value = value;
                    this.OnPropertyChanged("value");
                }
            }
        }
    }
}
