/*
 * Groups watermark, save and print sub-settings under one object. Each child is created up front,
 * so the getters return an object right after construction. Each setter hooks the newly assigned
 * child's PropertyChanged to the inherited _object_PropertyChanged handler, so edits inside that
 * child reach this object.
 */
namespace ValroRo.SiteModel.content.gallery.xml {
    using ValroRo.SiteModel.Attributes;
    using System;
    using System.Xml.Serialization;

    [Serializable()]
    [FCTypeAttributes(AttributeType.FC_Subclass, Name = "Tools")]
    public class tools : BaseXMLClass {
        /// <summary>
        /// These initial instances never pass through the setters below, so this class's own code
        /// doesn't subscribe to them.
        /// </summary>
        private watermark _watermark = new watermark();
        private save _save = new save();
        private print _print = new print();

        [FCTypeAttributes(
            AttributeType.FC_Subclass, 
            Name = "watermark", 
            SortIndex = 100)]                
        public watermark watermark {
            get 
            {
                return this._watermark;
            }
            set 
            {
                // Subscribing dereferences the new value, so assigning null throws a
                // NullReferenceException. A replaced child keeps its handler, and assigning the
                // same object twice subscribes it twice. The same holds for save and print.
                this._watermark = value;                
                _watermark.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_object_PropertyChanged);
            }
        }

        [FCTypeAttributes(
            AttributeType.FC_Subclass,
            Name = "save",
            SortIndex = 200)]
        public save save {
            get 
            {
                return this._save;
            }
            set 
            {
                this._save = value;
                _save.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_object_PropertyChanged);
            }
        }

        [FCTypeAttributes(
            AttributeType.FC_Subclass,
            Name = "print",
            SortIndex = 300)
        ]
        public print print {
            get 
            {
                return this._print;
            }
            set 
            {
                this._print = value;
                _print.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_object_PropertyChanged);
            }
        }
    }
}
