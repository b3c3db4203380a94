using System;
using ValroRo.SiteModel.Attributes;
using System.Xml.Serialization;

namespace ValroRo.SiteModel.content.gallery.xml
{
    /// <summary>
    /// Settings for print container from gallery
    /// </summary>
    [Serializable]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Print settings")]
    public class print : Enable
    {
    }
}
