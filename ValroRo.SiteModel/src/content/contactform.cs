/*
 * Describes contact form settings that XmlSerializer writes out and that report edits through the
 * inherited OnPropertyChanged. The four text settings are XML attributes. All of them except the
 * title have non-empty defaults. The field list is written as a fields element with field
 * children. commentform reuses all of this under its own type and display name.
 */
namespace ValroRo.SiteModel.content {
    using System;
    using System.Collections;
    using System.Xml.Serialization;
    using ValroRo.SiteModel.Attributes;

    [Serializable]    
    [FCTypeAttributes(AttributeType.FC_Subclass, Name = "Contact form settings")]
    public class contactform : BaseXMLClass
    {
        /// <summary>
        /// The title starts empty, while the messages have ready-made defaults, so a new form has
        /// usable texts without any editing.
        /// </summary>
        private string _title = string.Empty;
        private string _alert_message = "Please fill all required fields";
        private string _sent_message = "Your Message Sent";
        private string _email = "name@domain.com";
        private ArrayList _fields = new ArrayList();

        [XmlAttribute]
        [FCTypeAttributes(AttributeType.FC_String, Name = "Title", SortIndex = 60)]
        public string title
        {
            get { return _title; }
            set
            {
                // The string setters notify only when the new value differs, so assigning the same
                // text raises nothing. Replacing empty text with null does count as a change.
                if (_title != value)
                {
                    _title = value;
                    OnPropertyChanged("title");
                }
            }
        }
      
        [XmlAttribute]
        [FCTypeAttributes(AttributeType.FC_String, Name = "Alert message", SortIndex = 80)]
        public string alert_message
        {
            get { return _alert_message; }
            set
            {
                if (_alert_message != value)
                {
                    _alert_message = value;
                    OnPropertyChanged("alert_message");
                }
            }
        }

        [XmlAttribute]
        [FCTypeAttributes(AttributeType.FC_String, Name = "Sent message", SortIndex = 90)]
        public string sent_message
        {
            get { return _sent_message; }
            set
            {
                if (_sent_message != value)
                {
                    _sent_message = value;
                    OnPropertyChanged("sent_message");
                }
            }
        }


        [XmlAttribute]
        [FCTypeAttributes(AttributeType.FC_String, Name = "E-mail", SortIndex = 95)]
        public string email 
        {
            get { return _email; }
            set
            {
                if (_email != value)
                {
                    _email = value;
                    OnPropertyChanged("email");
                }
            }
        }

        /// <summary>
        /// Only contactformfield items are mapped. XmlSerializer throws an
        /// InvalidOperationException when serializing an item of any other type in this list.
        /// </summary>
        [XmlArrayItem("field", typeof(contactformfield))]
        [XmlArray("fields")]
        [FCTypeAttributes(AttributeType.FC_ClassCollection, Name = "Field list", SortIndex = 100)]
        public ArrayList fields 
        {
            get { return _fields; }
            set 
            {
                // There is no equality check here, so every assignment notifies, including the
                // same list or null. Items added to the existing list don't pass through this
                // setter and raise nothing.
                _fields = value;
                OnPropertyChanged("fields");
            }
        }         
    }

    /// <summary>
    /// Adds no members. As a separate type it carries its own FCTypeAttributes name and serializes
    /// as its own type.
    /// </summary>
    [Serializable]
    [FCTypeAttributes(AttributeType.FC_Subclass, Name = "Comment form")]
    public class commentform : contactform
    {        
    }

}
