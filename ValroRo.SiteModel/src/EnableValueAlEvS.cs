/*
 * Extends the enabled value with horizontal and vertical alignment and with per-axis scale flags,
 * each written as an XML attribute. The classes stack by inheritance: EnableValueAlign adds two
 * alignment enums to EnableValue, and EnableValueAlignScales adds two integer scale flags to that.
 * Every setter compares before assigning and raises PropertyChanged with its own property name
 * only on a real change.
 */
using System;
using System.Xml.Serialization;
using ValroRo.SiteModel.Attributes;

namespace ValroRo.SiteModel
{
    [Serializable]
    public class EnableValueAlign : EnableValue
    {
        /// <summary>
        /// Both alignments stay at their enum's zero value until set.
        /// </summary>
        Alignement_x _align_x;
        Alignement_y _align_y;

        /// <summary>
        /// Both alignment properties carry SortIndex 30.
        /// </summary>
        [FCTypeAttributes(AttributeType.FC_Enum, "Horizontal alignement", SortIndex = 30)]
        [XmlAttribute]
        public Alignement_x align_x
        {
            get { return _align_x; }
            set
            {
                if (_align_x != value)
                {
                    _align_x = value;
                    this.OnPropertyChanged("align_x");
                }
            }
        }
        [XmlAttribute]
        [FCTypeAttributes(AttributeType.FC_Enum, "Vertical alignement", SortIndex = 30)]
        public Alignement_y align_y
        {
            get { return _align_y; }
            set
            {
                if (_align_y != value)
                {
                    _align_y = value;
                    this.OnPropertyChanged("align_y");
                }
            }
        }
    }

    [Serializable]
    [FCTypeAttributes(AttributeType.FC_Subclass, "evs")]
    public class EnableValueAlignScales : EnableValueAlign
    {
        /// <summary>
        /// Integer flags marked FC_Bool for the editor; both start at 0, meaning no scaling on that
        /// axis.
        /// </summary>
        int _scale_x = 0;
        int _scale_y = 0;


        [FCTypeAttributes(AttributeType.FC_Bool, "Scale by X", SortIndex = 40)]
        [XmlAttribute]
        public int scale_x
        {
            get { return _scale_x; }
            set
            {
                if (_scale_x != value)
                {
                    _scale_x = value;
                    this.OnPropertyChanged("scale_x");
                }
            }
        }
        [FCTypeAttributes(AttributeType.FC_Bool, "Scale by Y", SortIndex = 50)]
        [XmlAttribute]
        public int scale_y
        {
            get { return _scale_y; }
            set
            {
                if (_scale_y != value)
                {
                    _scale_y = value;
                    this.OnPropertyChanged("scale_y");
                }
            }
        }
    }
}
