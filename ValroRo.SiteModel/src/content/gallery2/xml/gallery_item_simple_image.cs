/*
 * Image entry for the second gallery. It adds media and thumb path attributes to gallery_item,
 * each defaulting to empty and raising a change only when the text differs.
 */
using System;
using System.Xml;
using ValroRo.SiteModel.Attributes;
using System.Xml.Serialization;

namespace ValroRo.SiteModel.content.gallery2.xml
{
    /// <summary>
    /// Image item (simple)
    /// </summary>
    [Serializable]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Image item (simple)")]
    public class gallery_item_simple_image : gallery_item
    {
        private string _media = string.Empty;
        /// <summary>
        /// Path to file
        /// </summary>
         [FCTypeAttributes(AttributeType.FC_MediaPath, "Path to file", SortIndex = 10)]
        [XmlAttribute]
        public string media
        {
            get { return _media; }
            set 
            {
                // Unlike the audio item, changing media here clears nothing else, and the path
                // field has no dialog mask.
                if (_media != value)
                {
                    _media = value;
                    OnPropertyChanged("media");
                }
            }
        }

         /// <summary>
         /// thumb sorts after media (20 vs 10) and is written as its own XML attribute.
         /// </summary>
         private string _thumb = string.Empty;
         /// <summary>
         /// Path to thumb
         /// </summary>
         [XmlAttribute]
         [FCTypeAttributes(AttributeType.FC_MediaPath, "Path to thumb", SortIndex = 20)]
         public string thumb
         {
             get { return _thumb; }
             set
             {
                 if (_thumb != value)
                 {
                     _thumb = value;
                     OnPropertyChanged("thumb");
                 }
             }
         }
    }
}
