/*
 * Describes the configuration block of a news page, serialised under the root element config. It
 * holds five sub-objects (date, title, description, body and readmore), each created at
 * construction with EnableThis set to true, so a fresh config has all of them switched on. The
 * setters compare by reference: assigning a different object raises PropertyChanged with the
 * property name, while changes made inside a sub-object are not forwarded by this class.
 */
using System;
using System.Xml.Serialization;
using ValroRo.SiteModel.content.configitems;
using ValroRo.SiteModel.Attributes;

namespace ValroRo.SiteModel.content.news.xml
{
    [Serializable]
    [XmlRoot("config")]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Configuration block")]
    public class news_config : BaseXMLClass
    {
        /// <summary>
        /// The object initialiser switches the block on; the same pattern is used for all five
        /// blocks.
        /// </summary>
        date _date = new date(){EnableThis = true};
        /// <summary>
        /// SortIndex steps from 100 to 500, putting the editor order as date, title, description,
        /// body, readmore.
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_Subclass, "Publish date", SortIndex = 100)]
        public date date
        {
            get { return _date; }
            set
            {
                // Reference comparison: a distinct object with equal contents still notifies, and
                // assigning null replaces the block and notifies as well.
                if (_date != value)
                {
                    _date = value;
                    this.OnPropertyChanged("date");
                }
            }
        }

        title _title = new title() { EnableThis = true };
        [FCTypeAttributes(AttributeType.FC_Subclass, "Block title", SortIndex = 200)]
        public title title
        {
            get { return _title; }
            set
            {
                if (_title != value)
                {
                    _title = value;
                    this.OnPropertyChanged("title");
                }
            }
        }

        description _description = new description() { EnableThis = true };
        [FCTypeAttributes(AttributeType.FC_Subclass, "Block description", SortIndex = 300)]
        public description description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    _description = value;
                    this.OnPropertyChanged("description");
                }
            }
        }

        body _body = new body() { EnableThis = true };
        [FCTypeAttributes(AttributeType.FC_Subclass, "body", SortIndex = 400)]
        public body body
        {
            get { return _body; }
            set
            {
                if (_body != value)
                {
                    _body = value;
                    this.OnPropertyChanged("body");
                }
            }
        }

        readmore _readmore = new readmore() { EnableThis = true };
        [FCTypeAttributes(AttributeType.FC_Subclass, "Readmore button", SortIndex = 500)]
        public readmore readmore
        {
            get { return _readmore; }
            set
            {
                if (_readmore != value)
                {
                    _readmore = value;
                    this.OnPropertyChanged("readmore");
                }
            }
        }
    }
}
