/*
 * Builds a sample page tree: one page whose SubPages list holds one subpage, and that subpage
 * holds left, center and right panels. Every getter returns freshly constructed objects, so a
 * caller may change what it gets without affecting later reads.
 */
using System.Collections;
using ValroRo.SiteModel.pages.xml;

namespace ValroRo.SiteModel.XMLGenerators
{
    public class PageFactory
    {
        public static page page
        {
            get
            {
                return new page() { footermenu = 1, mainmenu = 1, name = "Menu Item name", SubPages = new ArrayList() { subpage } };
            }
        }

        public static subpage subpage
        {
            get
            {
                return new subpage()
                {
                    footermenu = 1,
                    name = "Page name",
                    pageheader = new pageheader() { enable = 0 },
                    Panels = new ArrayList() { leftPanel, centerPanel, rightPanel }
                };
            }
        }


        /// <summary>
        /// Panel widths are 220, 560 and 220, totalling 1000; the panel getters are protected, so
        /// derived factories can reuse them.
        /// </summary>
        protected static panel leftPanel
        {
            get
            {
                return new panel() { size = 220, type = PanelType.simple };
            }
        }


        protected static panel centerPanel
        {
            get
            {
                return new panel() { size = 560, type = PanelType.gallery };
            }
        }

        protected static panel rightPanel
        {
            get
            {
                return new panel() { size = 220, type = PanelType.news };
            }
        }
    }
}
