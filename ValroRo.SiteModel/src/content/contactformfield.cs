/*
 * Describes one field of a contact form. It holds a display name, a variable name, a field kind
 * (text or e-mail), a required flag and a size (single line or multiline). Every property is
 * written as an XML attribute. Each setter reports a change only when the new value differs from
 * the stored one. SortIndex orders the fields in the editor from 60 to 100, and EnumDisplayValue
 * maps each enum member to the label shown there.
 */
using System;

using System.Xml;
using System.Xml.Serialization;


using ValroRo.SiteModel.Attributes;

namespace ValroRo.SiteModel.content
{
    #region contactformfield
    [System.SerializableAttribute()]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Contact form field")]
    public class contactformfield : BaseXMLClass
    {
        #region name

        /// <summary>
        /// Starts as the empty string rather than null, as does varname.
        /// </summary>
        private string _name = string.Empty;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [FCTypeAttributes(AttributeType.FC_String, "Name", SortIndex=60)]
        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                if (this._name != value)
                {
                    this._name = value;
                    OnPropertyChanged("name");
                }
            }
        }
        #endregion name

       #region Varname

        /// <summary>
        /// Kept separate from name: name is the caption shown to the user, while this is the
        /// identifier the field is stored under.
        /// </summary>
        private string _varname = string.Empty;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [FCTypeAttributes(AttributeType.FC_String, "Varname", SortIndex = 70)]
        public string varname
        {
            get
            {
                return this._varname;
            }
            set
            {
                if (this._varname != value)
                {
                    this._varname = value;
                    OnPropertyChanged("varname");
                }
            }
        }
        #endregion Varname


        #region type

        /// <summary>
        /// Starts at the enum's default member. The editor offers common and email under the labels
        /// shown.
        /// </summary>
        ContactFormFieldType _type;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [FCTypeAttributes(AttributeType.FC_Enum, "Type", SortIndex = 80)]
        [EnumDisplayValue(EnumValue = "common", DisplayValue = "Text field")]
        [EnumDisplayValue(EnumValue = "email", DisplayValue = "E-mail field")]
        public ContactFormFieldType type
        {
            get
            {
                return this._type;
            }
            set
            {
                if (this._type != value)
                {
                    this._type = value;
                    OnPropertyChanged("type");
                }
            }
        }
        #endregion types



        /// <summary>
        /// This is an int, but the editor presents it as a Bool. 0, the default, leaves the field
        /// optional.
        /// </summary>
        int _required =0;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [FCTypeAttributes(AttributeType.FC_Bool, "Required", SortIndex = 90)]
        public int required
        {
            get
            {
                return this._required;
            }
            set
            {
                if (this._required != value)
                {
                    this._required = value;
                    OnPropertyChanged("required");
                }
            }
        }



        #region size

        /// <summary>
        /// Like type, this starts at the enum's default member. small and large appear as
        /// single-line and multiline.
        /// </summary>
        ContactFormFieldSize _size;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [FCTypeAttributes(AttributeType.FC_Enum, "Size", SortIndex=100)]
        [EnumDisplayValue(EnumValue = "small", DisplayValue = "Single line")]
        [EnumDisplayValue(EnumValue = "large", DisplayValue = "Multiline")]
        public ContactFormFieldSize size
        {
            get
            {
                return this._size;
            }
            set
            {
                if (this._size != value)
                {
                    this._size = value;
                    OnPropertyChanged("size");
                }
            }
        }
        #endregion size


    }
    #endregion
}
