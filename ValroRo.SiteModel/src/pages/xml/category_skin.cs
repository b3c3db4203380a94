/*
 * Describes a page category, serialized as a category element with name and footermenu attributes.
 * Both setters notify only when the value changes.
 */
namespace ValroRo.SiteModel.pages.xml
{
    using System;
    using System.Xml.Serialization;
    using ValroRo.SiteModel.Attributes;

    [XmlRoot("category")]
    [Serializable()]
    [FCTypeAttributes(AttributeType.FC_Subclass, Name = "Category")]
    public class category_skin : BaseXMLClass
    {
        /// <summary>
        /// Null by default, so the name attribute is left out until it is set.
        /// </summary>
        private string _name;
        /// <summary>
        /// Held as an int even though it is tagged FC_Bool. This class doesn't restrict it to 0 or
        /// 1, and it defaults to 0.
        /// </summary>
        private int _footermenu;
       
        [XmlAttribute()]
        [FCTypeAttributes(AttributeType.FC_String, Name = "Name", SortIndex = 60)]
        public string name
        {
            get { return this._name; }
            set 
            {
                if (this._name != value) 
                {
                    this._name = value;
                    this.OnPropertyChanged("name");
                }
            }
        }

        [XmlAttribute()]
        [FCTypeAttributes(AttributeType.FC_Bool, Name = "Footer menu", SortIndex = 70)]
        public int footermenu
        {
            get { return this._footermenu; }
            set 
            {
                if ((this._footermenu != value)) 
                {
                    this._footermenu = value;
                    this.OnPropertyChanged("footermenu");
                }
            }
        }
    }    
}
