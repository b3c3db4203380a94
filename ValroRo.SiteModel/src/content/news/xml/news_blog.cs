/*
 * News blog content: the title and text blocks from simple plus a config section and a list of
 * news items, serialized under a root element named root.
 */
using System;
using System.Xml.Serialization;
using ValroRo.SiteModel.Attributes;
using ValroRo.SiteModel.content.configitems;
using System.Collections;

namespace ValroRo.SiteModel.content.news.xml
{
    [Serializable]
    [FCTypeAttributes(AttributeType.FC_Subclass, "News blog")]
    [XmlRoot("root")]
    public class news_blog : ValroRo.SiteModel.content.simple.xml.simple
    {


        /// <summary>
        /// Starts with a default config; the setter hooks a replacement's PropertyChanged to
        /// _object_PropertyChanged without calling OnPropertyChanged for config itself.
        /// </summary>
        private news_config_blog _config = new news_config_blog();
        [XmlElement(ElementName = "config")]
        [FCTypeAttributes(AttributeType.FC_Subclass, "Config", SortIndex = 10)]
        public news_config_blog config
        {
            get
            {
                return _config;
            }
            set
            {
                this._config = value;

                this._config.PropertyChanged += this._object_PropertyChanged;              
            }
        } 



        private ArrayList _news = new ArrayList();

        /// <summary>
        /// Written as a news element holding news_item elements; each entry must be a
        /// news_item_blog, or serialization throws.
        /// </summary>
        [XmlArrayItem("news_item", typeof(news_item_blog))]
        [FCTypeAttributes(AttributeType.FC_ClassCollection, "News items", MaxSizeCollectionClass = 10000, SortIndex = 500)]
        [XmlArray("news")]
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


    }
}
