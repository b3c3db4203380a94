/*
 * Builds a sample gallery object graph filled with placeholder values. Each static property getter
 * constructs a new instance on every read, and the getters call one another. Reading
 * gallery_simple therefore yields 3 categories, each with 3 items, and each item has 3 subitems
 * and its own buy section; every buy carries 3 comboboxes of 3 values. Because each Add reads the
 * property again, siblings are distinct objects rather than one shared instance. Title and text
 * blocks come from CommonObjectsFactory.
 */
using ValroRo.SiteModel.content.gallery.xml;

namespace ValroRo.SiteModel.XMLGenerators
{
    public class GallerySimpleFactory
    {
        public static gallery_simple gallery_simple
        {
            get
            {
                gallery_simple r = new gallery_simple();

                // Inside this class the name resolves to the static property, so each of these
                // three calls builds a separate category.
                r.Categoryes.Add(category_gallery_simple);
                r.Categoryes.Add(category_gallery_simple);
                r.Categoryes.Add(category_gallery_simple);

                return r;
            }
        }

        public static category_gallery_simple category_gallery_simple
        {
            get
            {
                category_gallery_simple r = new category_gallery_simple();

                r.titleblock = CommonObjectsFactory.titleblock;

                r.textblock = CommonObjectsFactory.textblock;

                r.path = "Path here...";

                r.name = "Category name here";

                // viewer_settings and gallery_settings each return a fresh settings object, so no
                // two categories share a settings instance.
                r.viewer_settings = viewer_settings;

                r.gallery_settings = gallery_settings;


                r.Items.Add(item_gallery_simple);
                r.Items.Add(item_gallery_simple);
                r.Items.Add(item_gallery_simple);

                return r;
            }
        } 
        
        public static viewer_settings viewer_settings
        {
            get
            {
                viewer_settings r = new viewer_settings();

                // These FC_Bool-tagged int flags are set to 1 instead of their default 0.
                r.imagefullscreen = 1;

                r.pictureaction = 1;

                return r;
             }
        }


        public static gallery_settings gallery_settings
        {
            get
            {
                gallery_settings r = new gallery_settings();

                r.thumb_per_page = 5;

                r.thumbinfo = 1;

                return r;
            }
        } 

        public static item_gallery_simple item_gallery_simple
        {
            get
            {
                item_gallery_simple r = new item_gallery_simple();


                r.external = 1;

                r.moreinfo = 1;

                r.reference= "reference here...";

                r.strInfo= "Some content data...";

                r.strKeywords = "Some content data...";

                r.strShortInfo = "Some content data...";

                r.strTitle= "Some content data...";

                r.type = GalleryItemType.image;


                r.buy = buy;

                // Three separate subitems per item; with 3 items per category and 3 categories,
                // one gallery_simple read builds 27 subitems.
                r.Subitems.Add(subitem_gallery_simple);
                r.Subitems.Add(subitem_gallery_simple);
                r.Subitems.Add(subitem_gallery_simple);

                return r;
            }
        } 

    
        public static tools tools
        {
            get
            {
                tools r = new tools();

                // Each tool section is a new object whose enable flag is set to 1 through an
                // object initializer.
                r.watermark = new watermark() { enable = 1 };

                r.print = new print() { enable = 1 };

                r.save = new save() { enable = 1 };

                return r;
            }
        }

        public static subitem_gallery_simple subitem_gallery_simple
        {
            get
            {
                subitem_gallery_simple r = new subitem_gallery_simple();

                // default_ is written as the XML attribute named default.
                r.default_ = 1;

                r.name = "Subitem name here...";

                r.thumb= "somethumb.jpg";

                return r;
            }
        } 

        public static buy buy
        {
            get
            {
                buy r = new buy();

                r.enable = 1;

                r.price = 100;

                r.qty_max = 10;

                r.comboboxes = comboboxes;

                return r;
            }
        }

        public static comboboxes comboboxes
        {
            get
            {
                comboboxes r = new comboboxes();

                r.visible_field = 5;

                // Each call adds a new combobox carrying One, Two and Three, so one buy holds 9
                // values in total.
                r.Comboboxes.Add(combobox);
                r.Comboboxes.Add(combobox);
                r.Comboboxes.Add(combobox);

                return r;
            }
        } 

        public static combobox combobox
        {
            get
            {
                combobox r = new combobox();

                r.enable = 1;

                r.name = "Combobox name here....";

                r.width = 50;

                r.Values.Add("One");
                r.Values.Add("Two");
                r.Values.Add("Three");

                return r;
            }
        }        

    }
}
