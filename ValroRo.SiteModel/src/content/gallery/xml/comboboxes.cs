/*
 * Settings for a list of comboboxes in a gallery. It holds the number of visible fields and the
 * list of combobox entries. The list is written as an items element with one combobox child per
 * entry.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;

using ValroRo.SiteModel.Attributes;

namespace ValroRo.SiteModel.content.gallery.xml
{
    [System.SerializableAttribute()]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Comboboxes settings")]
    public class comboboxes : BaseXMLClass   
    {
        /// <summary>
        /// Defaults to 5 visible fields. The setter stores any int and does no range checking.
        /// </summary>
        int _visible_field = 5;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [FCTypeAttributes(AttributeType.FC_Int, "Visible fields", SortIndex = 80)]
        public int visible_field
        {
            get
            {
                return _visible_field;
            }
            set
            {
                if (_visible_field != value)
                {
                    this._visible_field = value;
                    OnPropertyChanged("visible_field");
                }
            }
        }
        
        /// <summary>
        /// This ArrayList is untyped. XmlArrayItem tells the serializer to read and write its
        /// entries as the combobox type.
        /// </summary>
        private ArrayList _comboboxes = new ArrayList();

        [System.Xml.Serialization.XmlArrayAttribute("items")]
        [System.Xml.Serialization.XmlArrayItemAttribute("combobox", typeof(ValroRo.SiteModel.content.gallery.xml.combobox))]
        [FCTypeAttributes(AttributeType.FC_ClassCollection, "Combobox list", SortIndex = 90)]
        public ArrayList Comboboxes
        {
            get
            {
                return _comboboxes;
            }
            // Replacing the whole list always reports a change. Adding or removing entries in the
            // existing list does not go through this setter.
            set
            {
                _comboboxes = value;
                OnPropertyChanged("Comboboxes");
            }
        }
    }
}
