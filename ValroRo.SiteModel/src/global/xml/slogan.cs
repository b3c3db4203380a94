/*
 * Site slogan, reusing EnableValue unchanged: an on/off flag plus one text value.
 */
using System;
using System.Xml.Serialization;
using ValroRo.SiteModel.Attributes;

namespace ValroRo.SiteModel.@global.xml
{
    [Serializable]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Site slogan")]
    public class slogan:EnableValue
    {
    }
}
