/*
 * Assembles default simple and simple_contactform page content from CommonObjectsFactory parts.
 * Every access returns a new object graph, so editing one result never changes another.
 */
using ValroRo.SiteModel.content.simple.xml;

namespace ValroRo.SiteModel.XMLGenerators
{
    public class SimpleFactory
    {
        public static simple simple
        {
            get
            {
                simple obj = new simple();

                obj.textblock = CommonObjectsFactory.textblock;
                obj.titleblock = CommonObjectsFactory.titleblock;

                return obj;
            }
        }

        public static simple_contactform simple_contactform
        {
            get
            {
                // Takes its contact form, text block and title block each from a separate factory
                // read.
                simple_contactform obj = new simple_contactform();

                obj.contactform = CommonObjectsFactory.contactform;
                obj.textblock = CommonObjectsFactory.textblock;
                obj.titleblock = CommonObjectsFactory.titleblock;

                return obj;
            }
        }
    }
}
