/*
 * Audio entry for the second gallery, adding media, thumb, duration, artist and track name
 * attributes to gallery_item. Setters store the value and notify only on a real change. Changing
 * media also clears len, so a duration stored for one file does not carry over to the next.
 */
using System;
using System.Xml;
using ValroRo.SiteModel.Attributes;
using System.Xml.Serialization;


namespace ValroRo.SiteModel.content.gallery2.xml
{
    /// <summary>
    /// Audio item (simple)
    /// </summary>
    [Serializable]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Audio item (simple)")]
    public class gallery_item_simple_audio : gallery_item
    {
        /// <summary>
        /// Carries an .mp3 MediaOpenDialogMask, which thumb does not.
        /// </summary>
        private string _media = string.Empty;
        /// <summary>
        /// Path to file
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_MediaPath, "Path to file", MediaOpenDialogMask = "Mp3 files *.mp3|*.mp3", SortIndex = 10)]
        [XmlAttribute]
        public string media
        {
            get { return _media; }
            set 
            {
                if (_media != value)
                {
                    _media = value;
                    // The media change is raised before len is cleared, so a media handler still
                    // sees the old duration. For example, changing media from "a.mp3" to "b.mp3"
                    // with len "3:15" raises media, then len, leaving len empty. Assigning "b.mp3"
                    // again changes nothing.
                    OnPropertyChanged("media");
                    len = string.Empty;
                }
            }
        }

        private string _thumb = string.Empty;
        /// <summary>
        /// Path to thumb
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_MediaPath, "Path to thumb", SortIndex = 20)]
        [XmlAttribute]
        public string thumb
        {
            get { return _thumb; }
            set
            {
                if (_thumb != value)
                {
                    _thumb = value;
                    OnPropertyChanged("thumb");
                }
            }
        }

        /// <summary>
        /// len has no FCTypeAttributes entry, so it is not tagged as an editable field. Apart from
        /// direct assignment, only the media setter changes it here.
        /// </summary>
        private string _len = string.Empty;
        /// <summary>
        /// Track duration
        /// </summary>
        [XmlAttribute]
        public string len
        {
            get { return _len; }
            set 
            {
                if (_len != value) 
                {
                    _len = value;
                    OnPropertyChanged("len");
                }
            }
        }

        /// <summary>
        /// artist and trackname default to empty strings and compare by text.
        /// </summary>
        private string _artist = string.Empty;
        /// <summary>
        /// Artist
        /// </summary>
        [XmlAttribute]
        [FCTypeAttributes(AttributeType.FC_String, "Artist", SortIndex = 40)]
        public string artist
        {
            get { return _artist; }
            set 
            {
                if(_artist != value)
                {
                    _artist = value;
                    OnPropertyChanged("artist");
                }
            }
        }

        private string _trackname = string.Empty;
        /// <summary>
        /// Track name
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_String, "Track name", SortIndex = 50)]
        [XmlAttribute]
        public string trackname
        {
            get { return _trackname; }
            set 
            {
                if (_trackname != value)
                {
                    _trackname = value;
                    OnPropertyChanged("trackname");
                }
            }
        }

    }
}
