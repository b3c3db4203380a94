/*
 * Describes a link with id, address and title attributes, each notifying only on change. The id
 * and address are marked as not editable in metadata but have ordinary setters.
 */
namespace ValroRo.SiteModel.references.xml
{
    using System;
    using System.Xml.Serialization;
    using ValroRo.SiteModel.Attributes;

    [Serializable]
    public class link : BaseXMLClass
    {
        /// <summary>
        /// All three defaults are non-null, so every attribute is written even for a new link; the
        /// title is written as an empty value.
        /// </summary>
        private string _id = "0.0.0";
        private string _address = "/";
        private string _title = "";

        /// <summary>
        /// None of the properties sets a SortIndex, and the class itself has no FCTypeAttributes.
        /// </summary>
        [XmlAttribute()]
        [FCTypeAttributes(AttributeType.FC_String, Name = "Link ID", AlowEdit = false)]
        public string id
        {
            get { return _id; }
            set 
            {
                if (_id != value) {
                    _id = value;
                    OnPropertyChanged("id");
                }
            }
        }

        [XmlAttribute()]
        [FCTypeAttributes(AttributeType.FC_String, Name = "Address", AlowEdit = false)]
        public string address
        {
            get { return _address; }
            set
            {
                if (_address != value)
                {
                    _address = value;
                    OnPropertyChanged("address");
                }
            }
        }
        
        [XmlAttribute()]
        [FCTypeAttributes(AttributeType.FC_String, Name = "Title")]
        public string title
        {
            get { return _title; }
            set
            {
                if (_title != value)
                {
                    _title = value;
                    OnPropertyChanged("title");
                }
            }
        }  
    }
}
