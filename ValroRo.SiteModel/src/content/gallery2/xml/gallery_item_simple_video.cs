/*
 * Describes a simple video gallery item with a media path and a thumbnail path, both written as
 * XML attributes. Both start empty and notify only on a real change.
 */
namespace ValroRo.SiteModel.content.gallery2.xml {
    using System.Xml.Serialization;
    using ValroRo.SiteModel.Attributes;
    using System;

    [Serializable]
    [FCTypeAttributes(AttributeType.FC_Subclass, Name = "Video item (simple)")]
    public class gallery_item_simple_video : gallery_item {
        private string _media = string.Empty;
        private string _thumb = string.Empty;

        /// <summary>
        /// The dialog mask uses the description|pattern filter format, so only .flv files are
        /// offered. The thumb property has no mask.
        /// </summary>
        [XmlAttribute()]
        [FCTypeAttributes(AttributeType.FC_MediaPath, 
            Name = "Path to file", 
            SortIndex = 10, 
            MediaOpenDialogMask = "Video files *.flv|*.flv")
        ]
        public string media {
            get { return this._media; }
            set 
            {
                if (this._media != value) 
                {
                    this._media = value;
                    this.OnPropertyChanged("media");
                }
            }
        }

        [XmlAttribute()]
        [FCTypeAttributes(AttributeType.FC_MediaPath, Name = "Path to thumb", SortIndex = 20)]
        public string thumb {
            get { return this._thumb; }
            set 
            {
                // Uses string comparison, so replacing the empty default with null counts as a
                // change and notifies.
                if ((this._thumb != value))
                    {
                        this._thumb = value;
                        OnPropertyChanged("thumb");
                    }
            }
        }
    }
}
