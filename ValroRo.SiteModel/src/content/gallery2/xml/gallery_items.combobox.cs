/*
 * Holds combobox settings on top of Enable: a name, a width and a list of element entries. The
 * name and width setters notify only on change. Replacing the element list always notifies.
 * Entries added to the existing list raise nothing from this class.
 */
namespace ValroRo.SiteModel.content.gallery2.xml {
    using System;
    using System.Xml.Serialization;
    using System.Collections;
    using ValroRo.SiteModel.Attributes;
    using ValroRo.SiteModel.projectsettings.xml;
    
    [Serializable]
    [FCTypeAttributes( AttributeType.FC_Subclass, Name = "Combobox settings")]
    public class combobox : Enable {
        
        private string _name = string.Empty;
        /// <summary>
        /// The width defaults to 100 and accepts any int, including zero and negatives; no range is
        /// enforced here.
        /// </summary>
        private int _width = 100;
        private ArrayList _values = new ArrayList();

        [FCTypeAttributes(AttributeType.FC_String, Name = "Name", SortIndex = 60)]
        [XmlAttribute]
        public string name {
            get 
            {
                return this._name;
            }
            set 
            {
                if (this._name != value) 
                {
                    this._name = value;
                    this.OnPropertyChanged("name");
                }
            }
        }

        [FCTypeAttributes(AttributeType.FC_Int, Name = "Width", SortIndex = 70)]
        [XmlAttribute]
        public int width {
            get {
                return this._width;
            }
            set {
                if ((this._width != value)) {
                    this._width = value;
                    this.OnPropertyChanged("width");
                }
            }
        }

        /// <summary>
        /// Written as an elements wrapper with element children. The property is Elements while its
        /// field is _values, and notifications use "Elements".
        /// </summary>
        [XmlArrayItem("element", typeof(element))]
        [XmlArray("elements")]
        [FCTypeAttributes(AttributeType.FC_ClassCollection, Name = "Element list", SortIndex = 100)]
        public ArrayList Elements {
            get {
                return this._values;
            }
            set {
                this._values = value;
                this.OnPropertyChanged("Elements");
            }
        }
    }
}
