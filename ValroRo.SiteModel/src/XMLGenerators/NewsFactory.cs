/*
 * Builds sample news content in memory. Each static property constructs a new object on every read
 * and fills it with fixed sample text. The news getter sets a text block and a title block from
 * CommonObjectsFactory, then adds three items obtained from news_item. The comment getter returns
 * a separate comment object built the same way.
 */
namespace ValroRo.SiteModel.XMLGenerators
{
    using System;
    using ValroRo.SiteModel.content.news.xml;

    public class NewsFactory
    {
        public static news news 
        {
            get
            {
                news temp = new news();
                temp.textblock = CommonObjectsFactory.textblock;

                temp.titleblock = CommonObjectsFactory.titleblock;

                // Each read of news_item builds a new object, so the three entries are separate
                // instances with different ids.
                temp.News.Add(news_item);
                temp.News.Add(news_item);
                temp.News.Add(news_item);

                return temp;
            }
        }

        public static news_item news_item
        {
            get
            {
                news_item temp = new news_item();
                
                temp.external = 1;
                temp.moreinfo = 1;
                // Format "N" gives 32 hex digits with no hyphens or braces.
                temp.id = Guid.NewGuid().ToString("N");
                temp.reference = "reference here...";
                temp.strDescriptionInfo = "description...";
                temp.strNewsbodyInfo = "newsbody...";
                temp.strTitleInfo = "Title";            

                return temp;
            }            
        }

        public static comment comment
        {
            get
            {
                comment temp = new comment();

                temp.accept = 1;
                temp.author = "Author here...";
                temp.email = "email@here.com";
                temp.website = "web.site.here";
                temp.strcommentbody = "Some comment content...";

                return temp; 
            }
        }
    }
}
