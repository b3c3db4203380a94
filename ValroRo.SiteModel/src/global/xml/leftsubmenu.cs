using System;
using ValroRo.SiteModel.Attributes;
using System.Xml.Serialization;

namespace ValroRo.SiteModel.@global.xml
{
    /// <summary>
    /// Left submenu settings
    /// </summary>
    [Serializable]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Left submenu settings")]
    public class leftsubmenu : Enable
    {
    }
}
