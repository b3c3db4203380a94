/*
 * An on/off switch for the top submenu. All of its state comes from Enable.
 */
using System;
using System.Xml.Serialization;

using ValroRo.SiteModel.Attributes;

namespace ValroRo.SiteModel.@global.xml
{
    #region topsubmenu
    [System.SerializableAttribute()]
    [FCTypeAttributes(AttributeType.FC_Subclass, "Top submenu")]
    public class topsubmenu : Enable
    {

    }
    #endregion
}
