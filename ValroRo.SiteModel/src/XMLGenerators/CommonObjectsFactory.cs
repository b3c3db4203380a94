/*
 * Builds placeholder content objects for new XML documents. Each static property getter constructs
 * and returns a fresh instance filled with sample text, so callers never share objects between
 * reads. The form getters build on the contactformfield getter, and SimpleFactory builds on
 * textblock, titleblock and contactform.
 */
using ValroRo.SiteModel.content;
using ValroRo.SiteModel;

namespace ValroRo.SiteModel.XMLGenerators
{
    public class CommonObjectsFactory
    {

        public static textblock textblock
        {
            get 
            {
                return new textblock()
                {
                    position = TextBlockPosition.top,
                    strInfo = "Some content data..."
                };
            }
        }

        public static titleblock titleblock
        {
            get
            {
                return new titleblock()
                {
                    strInfo = "Some content data..."
                };
            }
        }



        public static commentform commentform
        {
            get
            {
                commentform _form = new commentform();

                _form.alert_message = "alert message here...";
                _form.sent_message = "sent message here...";
                _form.title = "Title here...";

                // Each read of contactformfield builds a new field, so these three lines add three
                // distinct objects with identical placeholder values. This relies on the form's
                // constructor leaving fields non-null.
                _form.fields.Add(contactformfield);
                _form.fields.Add(contactformfield);
                _form.fields.Add(contactformfield);

                return _form;
            }
        }

        public static contactformfield contactformfield
        {
            get
            {
                // required is an int, and it is set to 1 here as the flag value.
                return new contactformfield()
                {
                    name = "Name here...",
                    required = 1,
                    size = ContactFormFieldSize.large,
                    type = ContactFormFieldType.common,
                    varname = "Var name here..."
                };
            }
        }

        public static contactform contactform
        {
            get
            {
                contactform _form = new contactform();

                _form.alert_message = "alert message here...";
                _form.sent_message = "sent message here...";
                _form.title = "Title here...";

                // Same as commentform: three separate field instances, not one repeated reference.
                _form.fields.Add(contactformfield);
                _form.fields.Add(contactformfield);
                _form.fields.Add(contactformfield);

                return _form;
            }
        }
    }
}
