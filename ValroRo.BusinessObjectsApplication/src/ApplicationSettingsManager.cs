/*
 * Downloads the news list on a background thread and keeps the ids of read news in user settings.
 * StartNewsDownload starts the thread, which swaps in the new list under the lock and then raises
 * NewsDownloaded. NextUnreadedNews and MarkNewsAsRead read and write the comma-separated ids of
 * read news. The list starts empty, so readers get null until a download succeeds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml.Serialization;
using ValroRo.BusinessObjectsApplication.newsmodule;
using ValroRo.BusinessObjectsApplication.Properties;

namespace ValroRo.BusinessObjectsApplication
{
    /// <summary>
    /// Downloads the news list and keeps which news were read
    /// </summary>
    public static class ApplicationSettingsManager
    {
        private static readonly object sync = new object();
        /// <summary>
        /// The list is replaced whole and only under sync; it is never changed in place.
        /// </summary>
        private static List<newsbanditem> news = new List<newsbanditem>();

        /// <summary>
        /// Raised on the download thread when a news list was downloaded
        /// </summary>
        public static event EventHandler NewsDownloaded;

        public static void StartNewsDownload()
        {
            Thread thread = new Thread(DownloadNews);
            // A background thread does not keep the process alive on exit if the download is still
            // running.
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// The first news of the list not read yet, or null
        /// </summary>
        public static newsbanditem NextUnreadedNews
        {
            get
            {
                lock (sync)
                {
                    List<int> read = ReadNews;
                    // Example: news with ids 3, 5 and 8 and read ids "3,5" give news 8.
                    return news.FirstOrDefault(n => !read.Contains(n.id));
                }
            }
        }

        public static void MarkNewsAsRead(int id)
        {
            lock (sync)
            {
                List<int> read = ReadNews;
                // A duplicate id returns early, so the stored string does not grow and settings
                // are not saved again.
                if (read.Contains(id)) return;
                read.Add(id);
                Settings.Default.ReadNews = string.Join(",", read);
                Settings.Default.Save();
            }
        }

        private static List<int> ReadNews
        {
            // Empty entries are dropped, so ",4,,7" gives 4 and 7; a non-numeric entry makes
            // int.Parse throw.
            get { return Settings.Default.ReadNews.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList(); }
        }

        private static void DownloadNews()
        {
            List<newsbanditem> list;
            try
            {
                Uri url = new Uri(Settings.Default.NewsUrl);
                using (WebClient client = new WebClient())
                {
                    newsband band;
                    using (Stream stream = new MemoryStream(client.DownloadData(url)))
                    {
                        band = (newsband)new XmlSerializer(typeof(newsband)).Deserialize(stream);
                    }
                    list = new List<newsbanditem>(band.items ?? new newsbanditem[0]);
                    foreach (newsbanditem item in list.Where(i => !string.IsNullOrEmpty(i.imageurl)))
                    {
                        try
                        {
                            // A relative imageurl is resolved against the list's address.
                            item.Image = Image.FromStream(new MemoryStream(client.DownloadData(new Uri(url, item.imageurl))));
                        }
                        catch (Exception) { } // the news is shown without its picture
                    }
                }
            }
            catch (Exception)
            {
                // On any failure the previous list stays in place and NewsDownloaded is not
                // raised.
                return; // no news server reached: no news this time
            }
            lock (sync)
            {
                news = list;
            }
            // The event is raised outside the lock, on the download thread, with a null sender; UI
            // handlers must switch to their own thread themselves.
            NewsDownloaded?.Invoke(null, EventArgs.Empty);
        }
    }
}
