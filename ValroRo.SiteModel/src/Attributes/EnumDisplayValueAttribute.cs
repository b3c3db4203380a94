/*
 * Attribute pairing an enum value's text with its display text; AllowMultiple lets one target
 * carry several.
 */
using System;

namespace ValroRo.SiteModel.Attributes
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class EnumDisplayValueAttribute : Attribute
    {
        public string EnumValue { get; set; }
        public string DisplayValue { get; set; }
    }
}
