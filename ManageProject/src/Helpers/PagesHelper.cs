/*
 * Page tree helpers: one finds which page holds a given subpage, and the other turns a subpage
 * name into an SEO reference that no other subpage uses.
 */
using System;
using ValroRo.SiteModel.pages.xml;
using ValroRo.SiteModel;
using ManageProject.Editors.SpecialEditors.PagesEditor.MangePageItems;
using System.Web.SessionState;
using System.Text.RegularExpressions;

namespace ManageProject.Helpers
{
    public class PagesHelper
    {
        public static page GetParent(pages _pages, subpage _subpage)
        {
            foreach (page p in _pages.Pages)
            {
                foreach (subpage sp in p.SubPages)
                {
                    // Matching is by object identity, not by equal values. Null is returned when
                    // no page holds the subpage.
                    if (Object.ReferenceEquals(sp, _subpage))
                    {
                        return p;
                    }
                }
            }
            return null;
        }

        public static string GetUniqueSeoReference(pages _pages, page _parent, subpage _subpage)
        {
            // Removes @ | # ^ & backslash ! * / % ~ ( ) $ + _ and -, so a hyphen typed in the name
            // is dropped before spaces become hyphens. The name must not be null.
            Regex rgx = new Regex("[@|#|^|&|\\\\|!|*|/|%|~|(|)|$|+|_|-]");
            string result = rgx.Replace(_subpage.name.ToLower(), "");
            Regex rgx2 = new Regex("[\\s]+");
            result = rgx2.Replace(result, " ");
            Regex rgx3 = new Regex("[\\s]+");
            // Example: "Sale & New  Items!" becomes "sale  new  items", then "sale new items",
            // then "sale-new-items".
            result = rgx3.Replace(result, "-");

            string req = string.Format("{0}", result);
            int i = 0;
            while (true)
            {
                bool res = false;
                foreach (page p in _pages.Pages)
                {
                    foreach (subpage sp in p.SubPages)
                    {
                        // The subpage itself is skipped, so its own current reference never counts
                        // as a clash.
                        if (!Object.ReferenceEquals(sp, _subpage) && sp.seoreference == req)
                        {
                            res = true;
                        }
                    }
                }
                if (!res)
                {
                    break;
                }
                else
                {
                    // Suffixes start at 0: if "sale-new-items" and "sale-new-items0" are both
                    // taken, the result is "sale-new-items1".
                    req = string.Format("{0}{1}", result, i++);
                }
            }
            return req;
        }
    }
}
