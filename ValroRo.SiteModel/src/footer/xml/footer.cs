/*
 * Footer content kept as a CDATA section for XML, with strFooterInfo as the string view tagged for
 * HTML editing. Setting the string wraps it in a new CDATA section and notifies under footerinfo.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using ValroRo.SiteModel.Attributes;

namespace ValroRo.SiteModel.footer.xml
{
    [Serializable]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Footer")]
    [XmlRoot("data", Namespace = "")]
    public class footer : BaseXMLClass
    {
        private XmlCDataSection _footerinfo = new XmlDocument().CreateCDataSection("");

        public XmlCDataSection footerinfo
        {
            get
            {
                return _footerinfo;
            }
            set
            {
                // Compares node references, so a new section with the same text still notifies.
                if (_footerinfo != value)
                {
                    _footerinfo = value;
                    OnPropertyChanged("footerinfo");
                }
            }
        }



        [XmlIgnore]
        [FCTypeAttributes(AttributeType.FC_HTMLContent, "Footer content", SortIndex = 50)]
        public string strFooterInfo
        {
            get
            {
                return this._footerinfo.Value ;
            }
            set
            {
                // There is no change check, so every assignment notifies; each call creates a new
                // XmlDocument to own the node.
                _footerinfo = new XmlDocument().CreateCDataSection(value);
                OnPropertyChanged("footerinfo");
            }
        }
    }
}
