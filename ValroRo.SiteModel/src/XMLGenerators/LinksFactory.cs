/*
 * Builds the site's link list from the menu model. GenerateReferences walks each page in order,
 * and then each of that page's subpages, adding one link per leaf. A page with no subpages becomes
 * a link of its own. A page with subpages is represented only by its subpages, which use their SEO
 * address and title. The very first link gets the root address "/". The page and subpage positions
 * are encoded into each link id.
 */
namespace ValroRo.SiteModel.XMLGenerators
{
    using ValroRo.SiteModel.pages.xml;
    using ValroRo.SiteModel.references.xml;

    public class LinksFactory
    {
        /// <summary>
        /// Elements of Pages and SubPages are cast by foreach, so an entry of another type throws
        /// InvalidCastException. Example: pages [Home (no subpages), Shop (subpages with
        /// seoreference "a" and "b")] give "/" id "0.0.0", "/a" id "1.0.0" and "/b" id "1.1.0".
        /// </summary>
        public static references GenerateReferences(pages _pages)
        {
            references _newreferences = new references();

            // pagenum is the page's index in Pages; submenunum is the subpage's index within the
            // current page. The third id part is always 0.
            int pagenum = 0;
            int submenunum = 0;

            foreach (page _page in _pages.Pages)
            {
                // Only leaf pages get a page-level link; a page that has subpages is reached
                // solely through them.
                if (_page.SubPages.Count==0)
                {
                    // The first page becomes the site root. Every later page uses its lower-cased
                    // name, so "About" maps to "/about".
                    if (pagenum == 0)
                    {
                        _newreferences.Links.Add(
                            new ValroRo.SiteModel.references.xml.link()
                            {
                                address = @"/",
                                id = string.Format("{0}.{1}.{2}", pagenum,submenunum,0),
                                title = _page.name
                            });

                    }
                    else
                    {
                        _newreferences.Links.Add(
                            new ValroRo.SiteModel.references.xml.link()
                            {
                                address = @"/" + _page.name.ToLower(),
                                id = string.Format("{0}.{1}.{2}", pagenum, submenunum,0),
                                title = _page.name
                            });

                    }
                }

                foreach (subpage _subpage in _page.SubPages)
                {
                    string ID = string.Format("{0}.{1}.{2}", pagenum, submenunum, 0);
                    string adress = string.Format(@"/{0}",_subpage.seoreference);
                    string title = _subpage.seotitle;

                    // When the first page has subpages, its first subpage takes the root address
                    // instead of "/seoreference".
                    if (pagenum == 0 && submenunum ==0)
                        adress = @"/";

                    _newreferences.Links.Add(
                        new ValroRo.SiteModel.references.xml.link()
                        {
                            address = adress,
                            id = ID,
                            title = title
                        }); 

                    submenunum++;
                }
                pagenum++;
                // Reset so that every page's subpage ids restart at 0.
                submenunum = 0;
            }

            return _newreferences;
        }
    }
}
