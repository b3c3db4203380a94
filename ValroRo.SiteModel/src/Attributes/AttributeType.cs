/*
 * Lists the kinds of field content, such as string, bool, collection, media path and HTML, that
 * FCTypeAttributes annotations give to model properties.
 */
namespace ValroRo.SiteModel.Attributes
{
    /// <summary>
    /// Field content type
    /// </summary>
    public enum AttributeType
    {
        FC_String,
        FC_Password,
        FC_Text,
        FC_Bool,
        FC_Int,
        FC_Price,
        FC_Subclass,
        FC_ClassCollection,
        FC_PanelType,
        FC_MediaPath,
        FC_HTMLContent,
        FC_LinkToXMLFile,
        FC_Enum,
        FC_Color,
        FC_Datetime,
        FC_TypedList,
        FC_BrowserReference
    }
}
