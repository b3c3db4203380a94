/*
 * An on/off switch for the site map, inheriting all of its state from Enable.
 */
using System;

using ValroRo.SiteModel.Attributes;

namespace ValroRo.SiteModel.@global.xml
{
    [System.SerializableAttribute()]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Sitemap settings")]
    public class sitemap : Enable
    {

    }
}
