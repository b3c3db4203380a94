/*
 * List of project file records serialized as a files element holding projectFileInfo items. It
 * derives only from object and calls no change notification, even when the list is replaced.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using ValroRo.SiteModel.Attributes;

namespace ValroRo.SiteModel.projectsettings.xml
{
    [Serializable]
    [FCTypeAttributes(AttributeType.FC_Subclass, "File info")]
    public class log
    {
        private ArrayList _files = new ArrayList();
        [XmlArray("files")]
        [XmlArrayItem("projectFileInfo", typeof(projectFileInfo))]
        public ArrayList files
        {
            get
            {
                return _files;
            }
            set
            {
                _files = value;
            }
        }
    }
}
