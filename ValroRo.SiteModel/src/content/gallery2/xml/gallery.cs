/*
 * Models a gallery document with the root element "root". It extends simple with a config child
 * and a category list. Edits inside the config are forwarded to _object_PropertyChanged once it
 * has been assigned through the setter. The category list notifies only when the list itself is
 * replaced, not when items are added or removed.
 */
namespace ValroRo.SiteModel.content.gallery2.xml
{
    using System;
    using System.Collections;
    using System.Xml.Serialization;
    using ValroRo.SiteModel.Attributes;
    using ValroRo.SiteModel.content.simple.xml;

    [Serializable]
    [XmlRoot("root")]
    [FCTypeAttributes(AttributeType.FC_Subclass, Name = "gallery")]
    public class gallery : simple
    {
        [FCTypeAttributes(
            AttributeType.FC_Subclass,
            Name = "Config",
            SortIndex = 10)]
        public gallery_config config
        {
            get { return _gallery_config; }
            set
            {
                // Assigning null throws while subscribing, and the previous config keeps its
                // subscription.
                _gallery_config = value;
                _gallery_config.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_object_PropertyChanged);
            }
        }

        private gallery_config _gallery_config = new gallery_config();

        /// <summary>
        /// Each item's runtime type picks its element name; for example, a category_image object is
        /// written as a category_image element. Items of other types can't be serialized.
        /// </summary>
        [XmlArrayItem("category_image", typeof(category_image))]
        [XmlArrayItem("category_audio", typeof(category_audio))]
        [XmlArrayItem("category_video", typeof(category_video))]
        [XmlArray("category_list")]
        [FCBaseClass( 
            BaseClassType = typeof(category) 
        )]
        [FCTypeAttributes(
            AttributeType.FC_ClassCollection,
            Name = "Category items",
            MaxSizeCollectionClass = 10000,
            SortIndex = 500)
        ]
        public ArrayList Categoryes
        {
            get
            {
                return this._categoryes;
            }
            set
            {
                this._categoryes = value;
                this.OnPropertyChanged("Categoryes");
            }
        }

        /// <summary>
        /// The list starts empty rather than null. This class caps nothing despite the
        /// MaxSizeCollectionClass value of 10000.
        /// </summary>
        private ArrayList _categoryes = new ArrayList(); 
    }
}
