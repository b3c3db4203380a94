/*
 * Audio category whose Elements list is serialized as an items element holding item elements of
 * type gallery_item_simple_audio.
 */
using System;
using ValroRo.SiteModel.Attributes;
using System.Xml.Serialization;
using System.Collections;

namespace ValroRo.SiteModel.content.gallery2.xml
{
    [Serializable]
    [XmlRoot("category_audio")]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Audio category - not available for demo")]
    public class category_audio : category
    {
 
        /// <summary>
        /// Starts empty, so Elements is not null on a new instance.
        /// </summary>
        private ArrayList _values = new ArrayList();


        /// <summary>
        /// Elements of any type other than gallery_item_simple_audio make XmlSerializer throw
        /// InvalidOperationException when writing.
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_ClassCollection,
            "Element list",
            SortIndex = 50,
            AlowMultiCreation=true,
            MultiCreationBaseField="media",
            MultiCreationFileMask= "Sounds (*.mp3)|*.mp3")]
        [XmlArray("items")]
        [XmlArrayItem("item", typeof(gallery_item_simple_audio))]
        [System.ComponentModel.Browsable(false)]
        public override ArrayList Elements
        {
            get
            {
                return _values;
            }
            // Replaces the list and notifies Elements on every assignment, even when the same list
            // is assigned again.
            set
            {
                _values = value;
                OnPropertyChanged("Elements");
            }
        }
    }
}
