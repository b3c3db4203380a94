/*
 * Holds one integer setting that serializes as an XML attribute and reports edits through
 * OnPropertyChanged.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using ValroRo.SiteModel.Attributes;

namespace ValroRo.SiteModel.content.configitems
{
     #region thumb_per_page
    /// <summary>
    /// Number of thumbnails per page, defaulting to 5.
    /// </summary>
    [System.SerializableAttribute()]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Thumb per page")]
    public class thumb_per_page : BaseXMLClass
    {
        private int _value = 5;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [FCTypeAttributes(AttributeType.FC_Int, "Count")]
        public int value
        {
            get
            {
                return _value;
            }
            set
            {
                // Assigning the current count, such as 5 when it is already 5, raises no
                // notification. No range is checked, so zero or negative counts are stored as
                // given.
                if (value != this._value)
                {
                    this._value = value;
                    OnPropertyChanged("value");
                }
            }
        }
    }
    #endregion
}
