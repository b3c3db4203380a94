/*
 * Simple content extended with a contact form block, serialized under the same root element as
 * simple.
 */
using System;
using System.Xml.Serialization;
using ValroRo.SiteModel.Attributes;


namespace ValroRo.SiteModel.content.simple.xml
{
    [Serializable]
    [XmlRoot("root", Namespace = "")]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Simple contact form")]
    public class simple_contactform : simple
    {
         private contactform _contactform = new contactform();

         [FCTypeAttributes(AttributeType.FC_Subclass, "Contactform", SortIndex = 120)]
         public contactform contactform
         {
             get
             {
                 return _contactform;
             }
             set
             {
                 // Assigning hooks the new form's PropertyChanged to _object_PropertyChanged but
                 // calls OnPropertyChanged for nothing.
                 this._contactform = value;
                 this._contactform.PropertyChanged += this._object_PropertyChanged;
             }
         }
    }
}
