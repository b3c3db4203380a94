/*
 * Holds FTP connection settings as XML attributes: server address, login, password, target folder
 * and port. Each setter notifies only when the value actually changes. ExpandableObjectConverter
 * lets a property grid expand the object in place. project_settings creates one instance as a
 * nested child.
 */
namespace ValroRo.SiteModel.projectsettings.xml
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using ValroRo.SiteModel.Attributes;

    [Serializable()]
    [FCTypeAttributes(AttributeType.FC_Subclass, Name = "FTP server settings")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ftpsettings : BaseXMLClass
    {
        /// <summary>
        /// Address, login and password start null, so their attributes are left out until set.
        /// </summary>
        private string _ftpIp;
        private string _ftpLogin;
        private string _ftpPass;
        
        [XmlAttribute()]
        [FCTypeAttributes(AttributeType.FC_String, Name = "FTP Server IP", SortIndex = 200)]
        public string ftpIp
        {
            get
            {
                return this._ftpIp;
            }
            set
            {
                if ((this._ftpIp != value))
                {
                    this._ftpIp = value;
                    this.OnPropertyChanged("ftpIp");
                }
            }
        }

        [XmlAttribute()]
        [FCTypeAttributes(AttributeType.FC_String, Name = "Ftp login", SortIndex = 300)]
        public string ftpLogin
        {
            get
            {
                return this._ftpLogin;
            }
            set
            {
                if ((this._ftpLogin != value))
                {
                    this._ftpLogin = value;
                    this.OnPropertyChanged("ftpLogin");
                }
            }
        }

        /// <summary>
        /// FC_Password changes only the metadata type. The value is serialized as an ordinary
        /// attribute, like the other strings.
        /// </summary>
        [XmlAttribute()]
        [FCTypeAttributes(AttributeType.FC_Password, Name = "Ftp password", SortIndex = 400)]
        public string ftpPass
        {
            get
            {
                return this._ftpPass;
            }
            set
            {
                if ((this._ftpPass != value))
                {
                    this._ftpPass = value;
                    this.OnPropertyChanged("ftpPass");
                }
            }
        }

        /// <summary>
        /// Empty by default, so the attribute is always written. The setter accepts any text
        /// without checking it.
        /// </summary>
        private string _ftpFolder = "";
        
        [XmlAttribute()]
        [FCTypeAttributes(AttributeType.FC_String, Name = "Target folder", SortIndex = 410)]
        public string ftpFolder {
            get {
                return this._ftpFolder;
            }
            set {
                if ((this._ftpFolder != value)) {
                    this._ftpFolder = value;
                    this.OnPropertyChanged("ftpFolder");
                }
            }
        }

        /// <summary>
        /// Defaults to 21, the standard FTP control port. Any int is accepted, including 0,
        /// negatives and values above 65535.
        /// </summary>
        private int _ftpPort = 21;
        
        [XmlAttribute()]
        [FCTypeAttributes(AttributeType.FC_Int, Name = "FTP Port", SortIndex = 420)]
        public int ftpPort {
            get {
                return this._ftpPort;
            }
            set {
                if ((this._ftpPort != value)) {
                    this._ftpPort = value;
                    this.OnPropertyChanged("ftpPort");
                }
            }
        }
    }
}
