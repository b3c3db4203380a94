/*
 * Site title settings. It is EnableValue with no additions, set apart only by its type and its
 * FCTypeAttributes name.
 */
namespace ValroRo.SiteModel.@global.xml
{
    using System;
    using System.Xml.Serialization;
    using ValroRo.SiteModel.Attributes;

    [FCTypeAttributes(AttributeType.FC_Subclass, Name = "Site title")]
    [Serializable()]
    public class title : EnableValue
    {
    }
}
