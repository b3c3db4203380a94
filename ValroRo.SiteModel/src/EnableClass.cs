/*
 * Holds an on/off flag stored as an integer XML attribute, with a bool view for the editor, and
 * adds an optional string value on top. Each setter raises PropertyChanged through the base class
 * only when the stored value really changes, so assigning the same value twice notifies once.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using ValroRo.SiteModel.Attributes;

namespace ValroRo.SiteModel
{
    [Serializable]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Enable")]
    public class Enable:BaseXMLClass
    {
        /// <summary>
        /// Written to XML as an integer; only 1 counts as enabled, so a loaded value of 2 reads
        /// back as false through EnableThis.
        /// </summary>
        private int _enable = 0;
        [Browsable(false)]
        [XmlAttribute]
        [FCTypeAttributes(AttributeType.FC_Bool, "Enable", SortIndex = 10)]
        public int enable
        {
            get { return _enable; }
            set
            {
               
                    if (_enable != value)
                    {
                        _enable = value;
                        this.OnPropertyChanged("enable");
                    }
               
            }
        }

        /// <summary>
        /// XmlIgnore keeps this out of the XML; the int enable is what gets written, so this is
        /// only an editing view of it.
        /// </summary>
        [DisplayName("Enable")]
        [XmlIgnore]
        public bool EnableThis
        {
            get { return (_enable == 1); }
            // Goes through enable, so the change is raised as "enable".
            set { enable = (value == true) ? 1 : 0; }
        }
    }

    [Serializable]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Value")]
    public class EnableValue:Enable
    {
        /// <summary>
        /// Starts as null until assigned.
        /// </summary>
        private string _value;
        [XmlAttribute]
        [FCTypeAttributes(AttributeType.FC_String, "Value", SortIndex = 20)]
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
    }
}
