/*
 * Defines the XML model of a simple gallery. gallery_simple is the catalogue root and holds the
 * categories. gallery_userThumb reuses that shape under another editor label. Each
 * category_gallery_simple carries a name, a folder path, settings objects for the gallery, the
 * viewer, a title block and a text block, and its list of gallery items. When no path is set, the
 * path is created on demand by OnCreateGalleryFolder.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections;

using ValroRo.SiteModel.Attributes;

namespace ValroRo.SiteModel.content.gallery.xml
{
    #region gallery_simple
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("catalogue")]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Gallery simple")]
    public class gallery_simple : BaseXMLClass
    {
        /// <summary>
        /// Written as a categoryes element with one category child per entry. The editor lets this
        /// list grow to 10000 entries.
        /// </summary>
        private ArrayList _categoryes = new ArrayList();
        [XmlArray("categoryes")]
        [System.Xml.Serialization.XmlArrayItemAttribute("category", typeof(category_gallery_simple))]
        [FCTypeAttributes(AttributeType.FC_ClassCollection, "category items", SortIndex=200, MaxSizeCollectionClass = 10000)]
        public ArrayList Categoryes
        {
            get
            {
                return _categoryes;
            }
            set
            {
                _categoryes = value;
                OnPropertyChanged("Categoryes");
            }
        }
    }
    #endregion

    #region gallery_userThumb
    /// <summary>
    /// Adds no members. It serializes under the same catalogue root as gallery_simple and differs
    /// only in its editor label.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("catalogue")]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Gallery User Thumb")]
    public class gallery_userThumb : gallery_simple
    {
       
    }
    #endregion

    #region category_gallery_simple
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("category", Namespace = "")]
    [FCTypeAttributes(AttributeType.FC_Subclass, "category settings")]
    public class category_gallery_simple : BaseXMLClass
    {
        /// <summary>
        /// The category name is an XML attribute and is listed first in the editor (SortIndex 10).
        /// </summary>
        private string _name = string.Empty;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [FCTypeAttributes(AttributeType.FC_String, "Name", SortIndex = 10)]
        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                if (this._name != value)
                {
                    this._name = value;
                    OnPropertyChanged("name");
                }
            }
        }

        /// <summary>
        /// The empty string marks a path that has not been assigned yet, and the getter fills it in
        /// on first use.
        /// </summary>
        string _path = string.Empty;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string path
        {
            get
            {
                // Any read of path while it is empty calls OnCreateGalleryFolder and caches the
                // folder path it returns. This includes the serializer reading it in order to
                // write XML. If the call returns "", the next read will call it again. The getter
                // reports no property change.
                if (_path == string.Empty)
                {
                    string path;
                    OnCreateGalleryFolder(out path);
                    _path = path;
                }
                return _path;
            }
            set
            {
                if (_path != value)
                {
                    _path = value;
                    OnPropertyChanged("path");
                }
            }
        }


        /// <summary>
        /// Each nested settings object starts as a fresh instance, so these getters never return
        /// null unless something assigns null.
        /// </summary>
        gallery_settings _gallery_settings = new gallery_settings();

        [FCTypeAttributes(AttributeType.FC_Subclass, "gallery settings")]
        public gallery_settings gallery_settings
        {
            get
            {
                return _gallery_settings;
            }
            // Assigning a new settings object subscribes its PropertyChanged event to
            // _object_PropertyChanged. The setter raises no change of its own, and the same rule
            // holds for the three setters below.
            set
            {
                this._gallery_settings = value;
                this._gallery_settings.PropertyChanged += new PropertyChangedEventHandler(_object_PropertyChanged);
            }
        }

        viewer_settings _viewer_settings = new viewer_settings();

        [FCTypeAttributes(AttributeType.FC_Subclass, "viewer settings")]
        public viewer_settings viewer_settings
        {
            get
            {
                return _viewer_settings;
            }
            set
            {
                this._viewer_settings = value;
                this._viewer_settings.PropertyChanged += new PropertyChangedEventHandler(_object_PropertyChanged);
            }
        }


        titleblock _titleblock = new titleblock();

        [FCTypeAttributes(AttributeType.FC_Subclass, "Titleblock", SortIndex = 120)]
        public titleblock titleblock
        {
            get
            {
                return _titleblock;
            }
            set
            {
                this._titleblock = value;
                this._titleblock.PropertyChanged += new PropertyChangedEventHandler(_object_PropertyChanged);
            }
        }

        textblock _textblock = new textblock();

        [FCTypeAttributes(AttributeType.FC_Subclass, "TextBlock", SortIndex = 130)]
        public textblock textblock
        {
            get
            {
                return _textblock;
            }
            set
            {
                this._textblock = value;
                this._textblock.PropertyChanged += new PropertyChangedEventHandler(_object_PropertyChanged);
            }
        }


        /// <summary>
        /// Written as an items element with one item child of type item_gallery_simple per entry.
        /// The editor caps the list at 10000 entries.
        /// </summary>
        private ArrayList _items = new ArrayList();

        [System.Xml.Serialization.XmlArrayAttribute("items")]
        [System.Xml.Serialization.XmlArrayItemAttribute("item", typeof(item_gallery_simple))]
        [FCTypeAttributes(AttributeType.FC_ClassCollection, "items", SortIndex=200, MaxSizeCollectionClass=10000)]
        public ArrayList Items
        {
            get
            {
                return this._items;
            }
            set
            {
                this._items = value;
                OnPropertyChanged("Items");
            }
        }
    }
    #endregion
}
