/*
 * Site name stored as the value attribute; the setter notifies only when the text changes.
 */
using System;
using System.Xml.Serialization;
using ValroRo.SiteModel.Attributes;

namespace ValroRo.SiteModel.@global.xml
{
    [Serializable]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Sitename")]
    public class sitename : BaseXMLClass
    {
        /// <summary>
        /// Null until set, so XmlSerializer leaves the attribute out; setting an empty string
        /// writes value with empty text.
        /// </summary>
        private string _value;

        [FCTypeAttributes(AttributeType.FC_String, "Value", SortIndex = 60)]
        [XmlAttribute]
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
}
