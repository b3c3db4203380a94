/*
 * Database connection settings: a name, a user name and a password, each an XML attribute whose
 * setter notifies only on an actual change. ExpandableObjectConverter lets a property grid expand
 * this object inline wherever it appears as a property.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.ComponentModel;
using ValroRo.SiteModel.Attributes;

namespace ValroRo.SiteModel.projectsettings.xml
{
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Database settings")]
    public class databasesettings : BaseXMLClass
    {
        /// <summary>
        /// All three start null, so unset values are omitted from the XML.
        /// </summary>
        private string _dbName;
        private string _dbUsername;
        private string _dbUserPass;

        [XmlAttribute]
        [FCTypeAttributes(AttributeType.FC_String, "Database name", SortIndex = 500)]
        public string dbName
        {
            get
            {
                return _dbName;
            }
            set
            {
                if (_dbName != value)
                {
                    _dbName = value;
                    OnPropertyChanged("dbName");
                }
            }
        }

        [XmlAttribute]
        [FCTypeAttributes(AttributeType.FC_String, "DB user name", SortIndex = 600)]
        public string dbUsername
        {
            get
            {
                return _dbUsername;
            }
            set
            {
                if (_dbUsername != value)
                {
                    _dbUsername = value;
                    OnPropertyChanged("dbUsername");
                }
            }
        }

        /// <summary>
        /// Tagged FC_Password rather than FC_String; the notification name dbUserpass matches the
        /// property, not the field _dbUserPass.
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_Password, "DB user password", SortIndex = 700)]
        [XmlAttribute]
        public string dbUserpass
        {
            get
            {
                return _dbUserPass;
            }
            set
            {
                if (_dbUserPass != value)
                {
                    _dbUserPass = value;
                    OnPropertyChanged("dbUserpass");
                }
            }
        }

    }
}
