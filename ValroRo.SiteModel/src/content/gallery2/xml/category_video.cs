/*
 * Video gallery category whose Elements override maps its list to an items array of item elements
 * holding gallery_item_simple_video entries, under a category_video root.
 */
using System;
using System.Collections;
using ValroRo.SiteModel.Attributes;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ValroRo.SiteModel.content.gallery2.xml
{
    /// <summary>
    /// Video category - not available for demo
    /// </summary>
    [Serializable]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Video category - not available for demo")]
    [XmlRoot("category_video")]
    public class category_video : category
    {

        /// <summary>
        /// Hidden from the property grid by Browsable(false), but still tagged FC_ClassCollection
        /// with multi-creation on, keyed to the media field with an .flv file mask. Replacing the
        /// list always raises Elements.
        /// </summary>
        private ArrayList _values = new ArrayList();
        /// <summary>
        /// Element list
        /// </summary>  
        [XmlArray("items")]
        [XmlArrayItem("item", typeof(gallery_item_simple_video))]
        [FCTypeAttributes(AttributeType.FC_ClassCollection, "Element list", SortIndex = 50, AlowMultiCreation = true, MultiCreationBaseField = "media", MultiCreationFileMask= "Video (*.flv)|*.flv")]
        [Browsable(false)]
        public override ArrayList Elements
        {
            get { return _values; }
            set
            {
                _values = value;
                OnPropertyChanged("Elements");
            }
        }
    }
}
