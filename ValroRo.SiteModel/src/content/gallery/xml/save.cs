/*
 * An on/off switch for the gallery's save settings, inheriting everything from Enable.
 */
using System;
using System.Xml.Serialization;

using ValroRo.SiteModel.Attributes;

namespace ValroRo.SiteModel.content.gallery.xml
{
    [System.SerializableAttribute()]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Save settings")]
    public class save : Enable
    {
    }
}
