/*
 * Purchase options for a gallery item: a price, a maximum quantity and a set of comboboxes, added
 * to the enable flag inherited from Enable. The scalar setters notify under their property name.
 */
using System;
using ValroRo.SiteModel.Attributes;
using System.Xml.Serialization;

namespace ValroRo.SiteModel.content.gallery.xml
{
    [Serializable]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Buy section")]
    public class buy : Enable
    {
        private int _price;

        [FCTypeAttributes(AttributeType.FC_Int, "Price", SortIndex = 70)]
        [XmlAttribute]
        public int price
        {
            get
            {
                return _price;
            }
            set
            {
                // Notifies only when the value differs, so assigning 100 to a price that is
                // already 100 raises nothing.
                if (_price != value)
                {
                    _price = value;
                    OnPropertyChanged("price");
                }
            }
        }


        private int _qty_max;

        [FCTypeAttributes(AttributeType.FC_Int, "Quantity maximum", SortIndex = 80)]
        [XmlAttribute]
        public int qty_max
        {
            get
            {
                return _qty_max;
            }
            set
            {
                if (_qty_max != value)
                {
                    _qty_max = value;
                    OnPropertyChanged("qty_max");
                }
            }
        }


        /// <summary>
        /// Starts as a non-null comboboxes object with visible_field 5, so a new buy has the
        /// section before any setter runs.
        /// </summary>
        private comboboxes _comboboxes = new comboboxes() { visible_field = 5 };
        [FCTypeAttributes(AttributeType.FC_Subclass, "Comboboxes", SortIndex = 90)]
        public comboboxes comboboxes
        {
            get
            {
                return _comboboxes;
            }
            set
            {
                // Replacing the section hooks the new object's PropertyChanged to
                // _object_PropertyChanged but calls no OnPropertyChanged for comboboxes itself; a
                // null value throws NullReferenceException at the subscription.
                _comboboxes = value;
                _comboboxes.PropertyChanged += _object_PropertyChanged;
            }
        }

   }
}
