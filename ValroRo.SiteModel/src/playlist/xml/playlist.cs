/*
 * Playlist model with autostart and loop flags as attributes, plus a track list written as
 * items/item, with song as the only mapped item type.
 */
using System;
using System.Collections;
using System.Xml;
using ValroRo.SiteModel.Attributes;
using System.Xml.Serialization;

namespace ValroRo.SiteModel.playlist.xml
{
    /// <summary>
    /// Summary description for playlist.
    /// </summary>
    [Serializable]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Playlist")]
    public class playlist : BaseXMLClass
    {
        /// <summary>
        /// Backing list for Songs, created up front so a new playlist has an empty, non-null list.
        /// </summary>
        ArrayList songs = new ArrayList();

        /// <summary>
        /// autostart and loop are ints tagged FC_Bool. They default to 0 and notify only when the
        /// stored number changes.
        /// </summary>
        int _autostart;
        /// <summary>
        /// Autostart flag
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_Bool,"Playback autostart", SortIndex=60)]
        [XmlAttribute]
        public int autostart
        {
            set
            {
                if (_autostart != value)
                {
                    _autostart = value;
                    OnPropertyChanged("autostart");
                }
            }
            get
            {
                return _autostart;
            }
        }

        int _loop;
        /// <summary>
        /// Playback loop flag
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_Bool,"Loop tracks", SortIndex=70)]
        [XmlAttribute]
        public int loop
        {
            set
            {
                if (_loop != value)
                {
                    _loop = value;
                    OnPropertyChanged("loop");
                }
            }
            get
            {
                return _loop;
            }
        }


        /// <summary>
        /// Track list
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_ClassCollection, "List", SortIndex=80)]
        [XmlArray("items")]
        [XmlArrayItem("item", typeof(song))]
        public ArrayList Songs
        {
            get { return songs; }
            // Replacing the list always raises a change, even with the same reference. Adding or
            // removing songs on the current list raises nothing from this class.
            set { songs = value;OnPropertyChanged("songs"); }
        }
    }
}
