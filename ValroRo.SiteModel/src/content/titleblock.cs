/*
 * Stores a block title as a CDATA section and exposes it to editing as a plain string through
 * strInfo.
 */
namespace ValroRo.SiteModel.content {
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using ValroRo.SiteModel.Attributes;

    [Serializable]
    [FCTypeAttributes(AttributeType.FC_Subclass, Name = "Block title")]
    public class titleblock : BaseXMLClass {
        /// <summary>
        /// Starts as an empty CDATA section, so strInfo returns an empty string rather than null.
        /// </summary>
        private XmlCDataSection _value = new XmlDocument().CreateCDataSection("");

        public XmlCDataSection value {
            get {
                return this._value;
            }
            set {
                // This is a reference comparison, so a new section holding the same text still
                // counts as a change.
                if ((this._value != value)) {
                    this._value = value;
                    this.OnPropertyChanged("value");
                }
            }
        }

        [XmlIgnore]
        [FCTypeAttributes(AttributeType.FC_HTMLContent, Name = "Content", SortIndex = 50)]
        public string strInfo {
            get {
                return this._value.Value;
            }
            set {
                // Every assignment builds a new section and notifies under "value", even when the
                // text is unchanged. strInfo is XmlIgnore, so only value is persisted.
                this._value = new XmlDocument().CreateCDataSection(value);
                this.OnPropertyChanged("value");
            }
        }
    }
}
