/*
 * One reader comment on a news item. It holds an accept flag, the date, the author's name, e-mail
 * and website, and the comment body. The body is stored as a CDATA section so that its HTML
 * survives serialization unescaped. strcommentbody is the string view of that section for the
 * editor and is left out of the XML. Each setter, except strcommentbody's, reports a change only
 * when the value differs.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using ValroRo.SiteModel.Attributes;

namespace ValroRo.SiteModel.content.news.xml
{
    #region comment
    [System.SerializableAttribute()]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Comment")]
    public class comment : BaseXMLClass
    {

        /// <summary>
        /// This is an int that the editor shows as a Bool. A new comment starts at 0.
        /// </summary>
        private int _accept = 0;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [FCTypeAttributes(AttributeType.FC_Bool, "Accept", SortIndex = 10)]
        public int accept
        {
            get
            {
                return this._accept;
            }
            set
            {
                if (this._accept != value)
                {
                    this._accept = value;
                    OnPropertyChanged("accept");
                }
            }
        }

        /// <summary>
        /// Set to the local time when the object is constructed. When a comment is loaded, the
        /// serializer then replaces it with the stored date.
        /// </summary>
        DateTime _date = DateTime.Now;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [FCTypeAttributes(AttributeType.FC_Datetime, "Date", SortIndex = 60)]
        public DateTime date
        {
            get
            {
                return _date;
            }
            set
            {
                if (_date != value)
                {
                    this._date = value;
                    OnPropertyChanged("date");
                }
            }
        }

        /// <summary>
        /// The author, email and website values start empty rather than null.
        /// </summary>
        private string _author = string.Empty;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [FCTypeAttributes(AttributeType.FC_String, "author", SortIndex = 80)]
        public string author
        {
            get
            {
                return this._author;
            }
            set
            {
                if (this._author != value)
                {
                    this._author = value;
                    OnPropertyChanged("author");
                }
            }
        }

        string _email = string.Empty;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [FCTypeAttributes(AttributeType.FC_String, "email", SortIndex = 90)]
        public string email
        {
            get
            {
                return this._email;
            }
            set
            {
                if (this._email != value)
                {
                    this._email = value;
                    OnPropertyChanged("email");
                }
            }
        }

        string _website = string.Empty;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [FCTypeAttributes(AttributeType.FC_String, "website", SortIndex = 100)]
        public string website
        {
            get
            {
                return _website;
            }
            set
            {
                if (_website != value)
                {
                    this._website = value;
                    OnPropertyChanged("website");
                }
            }
        }


        /// <summary>
        /// Starts as an empty CDATA section, so strcommentbody reads "" on a new comment.
        /// </summary>
        XmlCDataSection _commentbody = new XmlDocument().CreateCDataSection("");

        public XmlCDataSection commentbody
        {
            get
            {
                return _commentbody;
            }
            set
            {
                // This compares references, so a different section holding the same text still
                // counts as a change.
                if (_commentbody != value)
                {
                    this._commentbody = value;
                    OnPropertyChanged("commentbody");
                }
            }
        }

        [FCTypeAttributes(AttributeType.FC_HTMLContent, "commentbody content", SortIndex = 110)]
        [XmlIgnore()]
        public string strcommentbody
        {
            get
            {
                return _commentbody.Value;
            }
            // Always builds a new CDATA section and reports a change under "commentbody", the name
            // of the serialized property, whether or not the text changed.
            set
            {
                _commentbody = new XmlDocument().CreateCDataSection(value);
                OnPropertyChanged("commentbody");
            }
        }
   }
    #endregion

}
