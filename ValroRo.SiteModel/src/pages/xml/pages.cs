/*
 * The root of the menu model. It serializes as a root element with no namespace, containing a
 * pages list of page entries. LinksFactory.GenerateReferences walks this list in order to build
 * the site links, so the order of the entries sets each link's position and id.
 */
using System;
using System.Xml;
using System.Web;
using System.Xml.Serialization;
using System.Collections;

using ValroRo.SiteModel.Attributes;

namespace ValroRo.SiteModel.pages.xml
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("root", Namespace = "")]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Menu items")]
    public class pages : BaseXMLClass
    {
        /// <summary>
        /// The ArrayList is untyped, and XmlArrayItem maps each entry to the page element type.
        /// Code that iterates the list expects page objects.
        /// </summary>
        private ArrayList _pages = new ArrayList();

        [System.Xml.Serialization.XmlArrayAttribute("pages")]
        [System.Xml.Serialization.XmlArrayItemAttribute("page", typeof(page))]
        [FCTypeAttributes(AttributeType.FC_ClassCollection, "Menu items list")]
        public ArrayList Pages
        {
            get
            {
                return this._pages;
            }
            // Replacing the list reports a change. Editing the list in place does not.
            set
            {
                this._pages = value;
                OnPropertyChanged("Pages");
            }
        }
    }
}
