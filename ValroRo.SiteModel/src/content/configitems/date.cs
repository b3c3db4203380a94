/*
 * Declares nine on/off switches for parts of a content block: publish date, title, description,
 * body, read-more button, comment form, comments-off, comment date and comment time. Each one
 * derives from Enable and turns EnableThis on in its constructor, so a newly created switch starts
 * enabled. The FCTypeAttributes on each class supply the label the editor shows. comments_date is
 * the only one with a field of its own, a text label written as an XML attribute.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using ValroRo.SiteModel.Attributes;

namespace ValroRo.SiteModel.content.configitems
{
    #region date
    [FCTypeAttributes(AttributeType.FC_Subclass, "Publish date")]
    [System.SerializableAttribute()]
    public class date : Enable
    {
        /// <summary>
        /// The XML serializer calls this parameterless constructor before it assigns values read
        /// from the document. True is therefore only the starting state, and a stored value can
        /// replace it.
        /// </summary>
        public date()
        {
            EnableThis = true;
        }
    }
    #endregion

    #region title
    [FCTypeAttributes(AttributeType.FC_Subclass, "Block title")]
    [System.SerializableAttribute()]
    public class title : Enable
    {
        /// <summary>
        /// Like date, this starts enabled.
        /// </summary>
        public title()
        {
            EnableThis = true;
        }
    }
    #endregion

    #region description
    [FCTypeAttributes(AttributeType.FC_Subclass, "Block description")]
    [System.SerializableAttribute()]
    public class description : Enable
    {
        /// <summary>
        /// Like the others, this starts enabled.
        /// </summary>
        public description()
        {
            EnableThis = true;
        }
    }
    #endregion

    #region body
    [FCTypeAttributes(AttributeType.FC_Subclass, "Newsbody")]
    [System.SerializableAttribute()]
    public class body : Enable
    {
        /// <summary>
        /// The news body switch starts enabled.
        /// </summary>
        public body()
        {
            EnableThis = true;
        }
    }
    #endregion

    #region readmore
    [FCTypeAttributes(AttributeType.FC_Subclass, "Readmore button")]
    [System.SerializableAttribute()]
    public class readmore : Enable
    {
        /// <summary>
        /// The read-more switch starts enabled.
        /// </summary>
        public readmore()
        {
            EnableThis = true;

        }
    }
    #endregion

    #region comment_add
    [FCTypeAttributes(AttributeType.FC_Subclass, "Comment_add")]
    [System.SerializableAttribute()]
    public class comment_add : Enable
    {
        /// <summary>
        /// The comment form switch starts enabled.
        /// </summary>
        public comment_add()
        {
            EnableThis = true;

        }
    }
    #endregion

    #region comments_off
    /// <summary>
    /// Enabled by default. Because this switch is named "off", enabling it presumably means
    /// comments are off.
    /// </summary>
    [FCTypeAttributes(AttributeType.FC_Subclass, "Comments_off")]
    [System.SerializableAttribute()]
    public class comments_off : Enable
    {
        /// <summary>
        /// Because it starts enabled like its siblings, a new block carries this switch in its on
        /// state.
        /// </summary>
        public comments_off()
        {
            EnableThis = true;

        }
    }
    #endregion

    #region  comments_date
    [System.SerializableAttribute()]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Comments_date")]
    public class comments_date : Enable
    {
        /// <summary>
        /// Empty by default rather than null, so readers of label get "" until a value is set.
        /// </summary>
        string _label = "";

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [FCTypeAttributes(AttributeType.FC_String, "Label")]
        public string label
        {
            get
            {
                return _label;
            }
            set
            {
                // The change is reported only when the text actually differs, so setting the same
                // string again is silent.
                if (_label != value)
                {
                    this._label = value;
                    OnPropertyChanged("label");
                }
            }
        }


        /// <summary>
        /// Starts enabled, with an empty label.
        /// </summary>
        public comments_date()
        {
            EnableThis = true;

        }
    }
    #endregion

    #region comments_time
    [FCTypeAttributes(AttributeType.FC_Subclass, "Comments_time")]
    [System.SerializableAttribute()]
    public class comments_time : Enable
    {
        /// <summary>
        /// The comment time switch starts enabled.
        /// </summary>
        public comments_time()
        {
            EnableThis = true;

        }
    }
    #endregion





}
