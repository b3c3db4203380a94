/*
 * Builds a gallery_userThumb preloaded with three categories, each read from
 * GallerySimpleFactory.category_gallery_simple; as a property getter, every read constructs a new
 * object.
 */
using ValroRo.SiteModel.content.gallery.xml;

namespace ValroRo.SiteModel.XMLGenerators
{
    class GalleryUserThumbFactory
    {
        public static gallery_userThumb gallery_userThumb
        {
            get
            {
                gallery_userThumb  _ut = new gallery_userThumb();
                _ut.Categoryes.Add(GallerySimpleFactory.category_gallery_simple);
                _ut.Categoryes.Add(GallerySimpleFactory.category_gallery_simple);
                _ut.Categoryes.Add(GallerySimpleFactory.category_gallery_simple);
                return _ut;
            }
        }

    }
}
