/*
 * Blog news configuration that adds four comment toggles to news_config: adding comments, turning
 * comments off, and showing the comment date and time. Each toggle starts as its own object with
 * EnableThis preset, true for all except comments_off. Setters notify under the property name only
 * when a different object is assigned. They do not hook the new object's PropertyChanged.
 */
using System;
using ValroRo.SiteModel.content.configitems;
using System.Xml.Serialization;
using ValroRo.SiteModel.Attributes;

namespace ValroRo.SiteModel.content.news.xml
{
    [Serializable]
    [XmlRoot("config")]
    public class news_config_blog : news_config
    {

        /// <summary>
        /// These defaults are what a fresh instance serializes until a setter replaces a toggle.
        /// </summary>
        private comment_add _comment_add = new comment_add() { EnableThis = true };
        private comments_off _comments_off = new comments_off() { EnableThis = false };
        private comments_date _comments_date = new comments_date() { EnableThis = true };
        private comments_time _comments_time = new comments_time() { EnableThis = true };

        /// <summary>
        /// All four toggles carry SortIndex 600, so the index alone does not separate them.
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_Subclass,"comment_add", SortIndex = 600)]
        public comment_add comment_add
        {
            get
            {
                return _comment_add;
            }
            set
            {
                // != on these class types compares references unless the type overloads it, so
                // assigning a new object with equal contents still notifies.
                if (_comment_add != value)
                {
                    _comment_add = value;
                    this.OnPropertyChanged("comment_add");
                }
            }
        }

        /// <summary>
        /// The property is comment_off, though its field and type are named comments_off.
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_Subclass, "comment_off", SortIndex = 600)]
        public comments_off comment_off
        {
            get
            {
                return _comments_off;
            }
            set
            {
                if (_comments_off != value)
                {
                    _comments_off = value;
                    // Notifies as comment_off, the property name, not the field or type name.
                    this.OnPropertyChanged("comment_off");
                }
            }
        }

        [FCTypeAttributes(AttributeType.FC_Subclass, "comments_date", SortIndex = 600)]
        public comments_date comments_date
        {
            get
            {
                return _comments_date;
            }
            set
            {
                if (_comments_date != value)
                {
                    _comments_date = value;
                    this.OnPropertyChanged("comments_date");
                }
            }
        }


        [FCTypeAttributes(AttributeType.FC_Subclass, "comments_date", SortIndex = 600)]
        public comments_time comments_time
        {
            get
            {
                return _comments_time;
            }
            set
            {
                if (_comments_time != value)
                {
                    _comments_time = value;
                    this.OnPropertyChanged("comments_time");
                }
            }
        }  
    }
}
