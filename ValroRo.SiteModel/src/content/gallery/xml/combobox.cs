/*
 * Holds a combobox's name, width and string value list as XML attributes and a values element,
 * raising OnPropertyChanged with the property's name on edits. Name and width raise a change only
 * when the new value differs; Values raises on every assignment, while adding or removing entries
 * inside the list raises nothing.
 */
using System;
using System.Xml;
using ValroRo.SiteModel.Attributes;
using System.Xml.Serialization;
using System.Collections;

namespace ValroRo.SiteModel.content.gallery.xml
{
    /// <summary>
    /// Options for combobox
    /// </summary>
    [Serializable]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Combobox settings")]
    public class combobox : Enable
    {
        /// <summary>
        /// New comboboxes are named "Combo" and 100 wide.
        /// </summary>
        private string _name = "Combo";
        /// <summary>
        /// Name
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_String, "Name", SortIndex = 60)]
        [XmlAttribute]
        public string name
        {
            get { return _name; }
            set
            {
                // Strings compare by value, so assigning identical text raises no change.
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("name");
                }
            }
        }

        private int _width = 100;
        /// <summary>
        /// Width
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_Int, "Width", SortIndex = 70)]
        [XmlAttribute]
        public int width
        {
            get { return _width; }
            set
            {
                if (_width != value)
                {
                    _width = value;
                    OnPropertyChanged("width");
                }
            }
        }

        /// <summary>
        /// Holds plain strings, each written as a value element inside values.
        /// </summary>
        private ArrayList _values = new ArrayList();
        /// <summary>
        /// Value list
        /// </summary> 
        [XmlArray("values")]
        [XmlArrayItem("value", typeof(string))]
        [FCTypeAttributes(AttributeType.FC_ClassCollection, "Item list", SortIndex = 50)]
        public ArrayList Values 
        {
            get { return _values; }
            set
            {
                // With no equality check, reassigning the same list still raises "Values", and a
                // null list is stored as given.
                _values = value;
                OnPropertyChanged("Values");
            }
        }
    }
}
