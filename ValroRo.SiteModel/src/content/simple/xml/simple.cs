/*
 * Simple content root holding a title block and a text block, serialized under the root element
 * root with no namespace; news_blog and simple_contactform extend it. Each block starts as a new
 * instance. Replacing a block hooks the new block's PropertyChanged to _object_PropertyChanged, so
 * its edits reach this object's handler.
 */
using System;
using System.Xml.Serialization;
using ValroRo.SiteModel.Attributes;

namespace ValroRo.SiteModel.content.simple.xml
{
    [Serializable]
    [XmlRoot("root", Namespace = "")]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Simple")]
    public class simple : BaseXMLClass
    {
        private titleblock _titleblock = new titleblock();

        [FCTypeAttributes(AttributeType.FC_Subclass, "Block title", SortIndex = 100)]
        public titleblock titleblock
        {
            get
            {
                return _titleblock;
            }
            set
            {
                this._titleblock = value;
                this._titleblock.PropertyChanged +=_object_PropertyChanged;                
            }
        }

        private textblock _textblock = new textblock();

        [FCTypeAttributes(AttributeType.FC_Subclass,"Block content", SortIndex = 110)]
        public textblock textblock
        {
            get
            {
                return _textblock;
            }
            set
            {
                // A null value throws NullReferenceException at the subscription on the next line.
                this._textblock = value;
                this._textblock.PropertyChanged += this._object_PropertyChanged;                
            }
        }
    }
}
