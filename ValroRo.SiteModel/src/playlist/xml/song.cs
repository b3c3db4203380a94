/*
 * Describes one playlist track, serialized as an item element with media, artist, trackname and
 * len attributes, each named after its property. The setters notify only on change. Two of them
 * report names that differ from their property names.
 */
namespace ValroRo.SiteModel.playlist.xml
{
    using System;
    using System.Xml.Serialization;
    using ValroRo.SiteModel.Attributes;
    using System.ComponentModel;

    [XmlRoot("item")]
    [Serializable()]
    [FCTypeAttributes(AttributeType.FC_Subclass, Name = "Soundtrack")]
    public class song : BaseXMLClass
    {
        /// <summary>
        /// All four values start null, so their attributes are left out until set.
        /// </summary>
        private string _src;
        private string _artist;
        private string _title;
        private string _len;

        /// <summary>
        /// Backed by _src and notified as "src", so a listener that matches on the property name
        /// "media" won't see this change.
        /// </summary>
        [XmlAttribute()]
        [FCTypeAttributes(AttributeType.FC_MediaPath, 
            Name = "Path", 
            SortIndex = 60,
            MediaOpenDialogMask = "Mp3 files *.mp3|*.mp3")
        ]
        [DisplayName("Source file")]
        public string media 
        {
            get {
                return _src;
            }
            set {
                if (_src != value) {
                    _src = value;
                    OnPropertyChanged("src");
                }
            }
        }

        [XmlAttribute()]
        [FCTypeAttributes(AttributeType.FC_String, Name = "Artist", SortIndex = 70 )]
        [DisplayName("Artist")]
        public string artist {
            get {
                return _artist;
            }
            set {
                if (_artist != value) {
                    _artist = value;
                    OnPropertyChanged("artist");
                }
            }
        }

        /// <summary>
        /// Backed by _title and notified as "title", while the serialized attribute is still named
        /// trackname. A property grid shows the DisplayName "Title".
        /// </summary>
        [XmlAttribute()]
        [FCTypeAttributes(AttributeType.FC_String, Name = "Title", SortIndex = 80)]
        [DisplayName("Title")]
        public string trackname {
            get {
                return _title;
            }
            set {
                if (_title != value) {
                    _title = value;
                    OnPropertyChanged("title");
                }
            }
        }

        /// <summary>
        /// AlowEdit = false marks the length as not editable in metadata only; the setter still
        /// accepts new values and notifies.
        /// </summary>
        [XmlAttribute()]
        [FCTypeAttributes(AttributeType.FC_String, Name = "Length", AlowEdit = false, SortIndex = 90)]
        [DisplayName("Length")]
        public string len {
            get {
                return _len;
            }
            set {
                if (_len != value) {
                    _len = value;
                    OnPropertyChanged("len");
                }
            }
        }
    }
}
