/*
 * Groups the gallery's title, description, readmore and thumb_per_page config items under a config
 * element. Each property holds one object from content.configitems. The setters compare by
 * reference and raise a change only when a different object is assigned, so edits inside an item
 * raise nothing from this class.
 */
using System;
using ValroRo.SiteModel.Attributes;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ValroRo.SiteModel.content.gallery2.xml
{
    /// <summary>
    /// Gallery settings
    /// </summary>
    [Serializable]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Gallery configuration", SortIndex = 10)]
    [XmlRoot("config")]
    public class gallery_config : BaseXMLClass
    {
        /// <summary>
        /// title, description and readmore start enabled through EnableThis = true, so a new config
        /// has all three switched on without further setup.
        /// </summary>
        private content.configitems.title _title = new ValroRo.SiteModel.content.configitems.title() { EnableThis = true };
        /// <summary>
        /// Title settings
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_Subclass, "title", SortIndex = 200)]
        public content.configitems.title title
        {
            get { return _title; }
            set 
            {
                // This is a reference comparison: assigning the same object again raises nothing,
                // while assigning null raises a change.
                if (_title != value)
                {
                    _title = value;
                    OnPropertyChanged("title");
                }
            }
        }

        private content.configitems.description _description = new ValroRo.SiteModel.content.configitems.description() { EnableThis = true };
        /// <summary>
        /// Description settings
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_Subclass, "description", SortIndex = 300)]
        public content.configitems.description description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    _description = value;
                    OnPropertyChanged("description");
                }
            }
        }

        /// <summary>
        /// readmore sits at SortIndex 500, after title (200) and description (300).
        /// </summary>
        private content.configitems.readmore _readmore = new ValroRo.SiteModel.content.configitems.readmore() { EnableThis = true };
        /// <summary>
        /// Readmore link settings
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_Subclass, "readmore", SortIndex = 500)]
        public content.configitems.readmore readmore
        {
            get { return _readmore; }
            set 
            {
                if (_readmore != value)
                {
                    _readmore = value;
                    OnPropertyChanged("readmore");
                }
            }
        }

        /// <summary>
        /// Unlike the other three, it is default-constructed and has no FCTypeAttributes entry.
        /// XmlSerializer still writes it because it is public and read-write.
        /// </summary>
        private content.configitems.thumb_per_page _thumb_per_page = new ValroRo.SiteModel.content.configitems.thumb_per_page();
        /// <summary>
        /// Thumb per page settings
        /// </summary>
        public content.configitems.thumb_per_page thumb_per_page
        {
            get { return _thumb_per_page; }
            set
            {
                if (_thumb_per_page != value)
                {
                    _thumb_per_page = value;
                    OnPropertyChanged("thumb_per_page");
                }
            }
        }
    }
}
