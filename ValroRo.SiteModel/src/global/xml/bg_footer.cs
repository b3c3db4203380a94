/*
 * Adds a footer background image path to the settings inherited from EnableValueAlignScales.
 * ExpandableObjectConverter lets a property grid show the object as an expandable nested entry.
 */
namespace ValroRo.SiteModel.@global.xml
{
    using System;
    using System.Xml.Serialization;
    using ValroRo.SiteModel.Attributes;
    using System.ComponentModel;

    [FCTypeAttributes(AttributeType.FC_Subclass, Name = "Background footer settings")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Serializable()]
    public class bg_footer : EnableValueAlignScales
    {
        /// <summary>
        /// Null until set, so XmlSerializer leaves the attribute out for a new instance.
        /// </summary>
        private string _value;

        [XmlAttribute()]
        [FCTypeAttributes(
            AttributeType.FC_MediaPath, 
            Name = "Image",             
            SortIndex = 60)
        ]
        public string value
        {
            get { return _value; }
            set
            {
               if(_value != value)
               {
                  _value = value;                  
                  OnPropertyChanged("value");                  
               }
            }
        }  
    }
}
