/*
 * Extends a news item with a comment switch and a list of comments, keeping the same news_item XML
 * root. Comments are serialised as a comments element whose children are comment elements.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Collections;

using ValroRo.SiteModel.Attributes;
using ValroRo.SiteModel.@global.xml;



namespace ValroRo.SiteModel.content.news.xml
{
    [Serializable]
    [FCTypeAttributes(AttributeType.FC_Subclass, "News Item")]
    [XmlRoot("news_item")]
    public class news_item_blog : news_item
    {
        /// <summary>
        /// Defaults to 1, so comments are on unless switched off; it shares SortIndex 20 with
        /// moreinfo in the base class.
        /// </summary>
        int _comment = 1;

        [FCTypeAttributes(AttributeType.FC_Bool, "Comment", SortIndex = 20)]
        [XmlAttribute]
        public int comment
        {
            get { return _comment; }
            set
            {
                if (_comment != value)
                {
                    _comment = value;
                    this.OnPropertyChanged("comment");
                }
            }
        }

        /// <summary>
        /// Untyped list: XmlArrayItem maps only the comment type, so items of other types can't be
        /// serialised.
        /// </summary>
        private ArrayList _comments = new ArrayList();

        /// <summary>
        /// Коллекция коментариев
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_ClassCollection, "Comments", MaxSizeCollectionClass = 10000, SortIndex = 500)]
        [XmlArray("comments")]
        [XmlArrayItem("comment", typeof(comment))]
        public ArrayList Comments
        {
            get { return _comments; }
            // Replaces the whole list and always notifies; adding or removing items inside the
            // list raises nothing here.
            set
            {
                _comments = value;
                this.OnPropertyChanged("Comments");
            }
        }
    }
}
