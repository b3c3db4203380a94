/*
 * Collects per-project settings: the site URL, nested FTP and database settings, and a last-update
 * time. The nested objects exist from construction. Replacing one through its setter hooks its
 * PropertyChanged to _object_PropertyChanged. The class has no XmlRoot, so its serialized root
 * element takes the class name.
 */
namespace ValroRo.SiteModel.projectsettings.xml
{
    using System;
    using System.Xml.Serialization;
    using ValroRo.SiteModel.Attributes;

    [Serializable()]
    [FCTypeAttributes(AttributeType.FC_Subclass, Name = "Project settings")]
    public class project_settings : BaseXMLClass
    {
        /// <summary>
        /// The URL has no XmlAttribute, so it is written as an element. AlowEdit = true marks it
        /// editable in metadata.
        /// </summary>
        private string _url = "";
        private ftpsettings _ftpsettings = new ftpsettings();
        private databasesettings _databasesettings = new databasesettings();
        /// <summary>
        /// Fixed early default rather than DateTime.MinValue. Nothing in this class changes it
        /// except the setter.
        /// </summary>
        private DateTime _lastUpdate = new DateTime(1901, 1, 1);

        [FCTypeAttributes(AttributeType.FC_String, Name = "URL", SortIndex = 100, AlowEdit = true)]        
        public string url
        {
            get
            {
                return this._url;
            }
            set
            {
                if ((this._url != value))
                {
                    this._url = value;
                    this.OnPropertyChanged("url");
                }
            }
        }

        [FCTypeAttributes(
            AttributeType.FC_Subclass,
            Name = "FTP Server settings",
            SortIndex = 110)
        ]
        public ftpsettings ftpsettings
        {
            get { return this._ftpsettings; }
            set 
            {
                // Assigning null throws while subscribing. The instance from the field initializer
                // is never subscribed by this class.
                this._ftpsettings = value;
                _ftpsettings.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_object_PropertyChanged);
            }
        }                

        [FCTypeAttributes(
            AttributeType.FC_Subclass,
            Name = "Database settings",
            SortIndex = 120)
        ]
        public databasesettings databasesettings
        {
            get { return this._databasesettings; }
            set 
            {
                this._databasesettings = value;
                _databasesettings.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_object_PropertyChanged);
            }
        }

        /// <summary>
        /// Has no FCTypeAttributes and no notification, so setting it is silent. XmlSerializer
        /// still writes it as an element.
        /// </summary>
        public DateTime lastUpdate
        {
            get { return this._lastUpdate; }
            set { this._lastUpdate = value; }
        }
    }
}
