using System;
using ValroRo.SiteModel.Attributes;
using System.Xml.Serialization;


namespace ValroRo.SiteModel.@global.xml
{
    /// <summary>
    /// Search settings
    /// </summary>
    [Serializable]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Search settings")]
    public class search : Enable
    {
    }
}
