/*
 * Two int viewer options, imagefullscreen and pictureaction, serialized as XML attributes and
 * tagged FC_Bool. Both start at 0, and each setter calls OnPropertyChanged with its property name
 * only when the value actually changes.
 */
using System;
using System.Xml.Serialization;
using ValroRo.SiteModel.Attributes;

namespace ValroRo.SiteModel.content.gallery.xml
{
    [Serializable]
    [XmlRoot("viewer_settings", Namespace="")]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Viewer settings")]
    public class viewer_settings : BaseXMLClass
    {
        private int _imagefullscreen;
        private int _pictureaction;

        /// <summary>
        /// Being an int rather than a bool, the value is written as a number, e.g.
        /// imagefullscreen="1" after the factory sets it.
        /// </summary>
        [XmlAttribute]
        [FCTypeAttributes(AttributeType.FC_Bool, "imagefullscreen", SortIndex = 10)]
        public int imagefullscreen
        {
            get
            {
                return _imagefullscreen;
            }
            set
            {
                if (_imagefullscreen != value)
                {
                    _imagefullscreen = value;
                    OnPropertyChanged("imagefullscreen");
                }
            }
        }


        [FCTypeAttributes(AttributeType.FC_Bool, "pictureaction", SortIndex = 20)]
         [XmlAttribute]
        public int pictureaction
         {
             get
             {
                 return _pictureaction;
             }
             set
             {
                 if (_pictureaction != value)
                 {
                     _pictureaction = value;
                     OnPropertyChanged("pictureaction");
                 }
             }
         }
    }
}
