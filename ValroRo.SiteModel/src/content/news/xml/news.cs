/*
 * Models a news document with the root element "root": the content of simple plus a config child
 * and a list of news items. NewsFactory fills this type with sample data, adding three items to
 * News.
 */
namespace ValroRo.SiteModel.content.news.xml
{
    using System;
    using System.Collections;
    using System.Xml.Serialization;
    using ValroRo.SiteModel.Attributes;
    using ValroRo.SiteModel.content.simple.xml;

    [Serializable]
    [XmlRoot("root")]
    [FCTypeAttributes(AttributeType.FC_Subclass, Name = "News settings")]
    public class news : simple
    {
        [FCTypeAttributes(
            AttributeType.FC_Subclass,
            Name = "Config",
            SortIndex = 10)]
        public news_config config
        {
            get { return _news_config; }
            set
            {
                // Assigning null throws while subscribing, and a replaced config keeps its
                // subscription.
                _news_config = value;
                _news_config.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_object_PropertyChanged);
            }
        }

        private news_config _news_config = new news_config();

        /// <summary>
        /// Written as a news wrapper holding news_item children, and only news_item objects can be
        /// serialized. The size value of 10000 is not enforced by the ArrayList.
        /// </summary>
        [XmlArrayItem("news_item", typeof(news_item))]
        [XmlArray("news")]
        [FCTypeAttributes(
            AttributeType.FC_ClassCollection,
            Name = "News items",
            MaxSizeCollectionClass = 10000,
            SortIndex = 500)
        ]
        public ArrayList News
        {
            get
            {
                return _news;
            }
            set
            {
                _news = value;
                OnPropertyChanged("News");
            }
        }

        private ArrayList _news = new ArrayList(); 
    }
}
