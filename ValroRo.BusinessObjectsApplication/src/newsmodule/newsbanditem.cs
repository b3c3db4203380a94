using System;
using System.Drawing;
using System.Xml.Serialization;

namespace ValroRo.BusinessObjectsApplication.newsmodule
{
    /// <summary>
    /// One news of the news list
    /// </summary>
    public class newsbanditem
    {
        public int id { get; set; }
        public string name { get; set; }
        public DateTime Date { get; set; }
        public string newsurl { get; set; }
        /// <summary>
        /// Address of the news picture, relative to the news list
        /// </summary>
        public string imageurl { get; set; }

        [XmlIgnore]
        public Image Image { get; set; }
    }

    /// <summary>
    /// The news list as the news server gives it
    /// </summary>
    public class newsband
    {
        [XmlElement("newsbanditem")]
        public newsbanditem[] items { get; set; }
    }
}
