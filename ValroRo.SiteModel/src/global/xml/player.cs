/*
 * Soundtrack player settings that add nothing to Enable: only the on/off flag.
 */
using System;
using ValroRo.SiteModel.Attributes;


namespace ValroRo.SiteModel.@global.xml
{
    [Serializable]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Soundtrack player settings")]
    public class player : Enable
    {
    }
}
