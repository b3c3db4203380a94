/*
 * Plain record of a file's name, path and modification time; it does not derive from BaseXMLClass
 * and raises no change events.
 */
using System;
using ValroRo.SiteModel.Attributes;

namespace ValroRo.SiteModel.projectsettings.xml
{
    [Serializable]
    [FCTypeAttributes(AttributeType.FC_Subclass, "File info")]
    public class projectFileInfo
    {
        public string fileName { get; set; }

        public string filePath { get; set; }

        public DateTime fileModification { get; set; }
    }
}
