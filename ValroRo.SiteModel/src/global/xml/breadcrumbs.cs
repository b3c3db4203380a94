using System;
using System.ComponentModel;
using ValroRo.SiteModel.Attributes;
using System.Xml.Serialization;

namespace ValroRo.SiteModel.@global.xml
{
    /// <summary>
    /// Breadcrumbs settings
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Breadcrumbs settings")]
    public class breadcrumbs : Enable
    {
    }
}
