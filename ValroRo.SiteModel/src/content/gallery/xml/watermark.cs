/*
 * Watermark tool section that adds nothing to the enable flag inherited from Enable.
 */
using System;
using ValroRo.SiteModel.Attributes;

namespace ValroRo.SiteModel.content.gallery.xml
{
    [Serializable]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Watermark settings")]
    public class watermark : Enable
    {
    }
}
