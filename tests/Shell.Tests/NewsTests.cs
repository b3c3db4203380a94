/*
 * Runs the news download against a local Python HTTP server serving stubs/news and checks which
 * item ApplicationSettingsManager offers next. Download bridges the asynchronous StartNewsDownload
 * to the test by waiting on NewsDownloaded. Read ids live in user settings under a temporary
 * XDG_DATA_HOME, and a second download must keep them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using ValroRo.BusinessObjectsApplication;
using Xunit;

namespace Shell.Tests
{
    public class NewsTests
    {
        // the news list of stubs/news, served where the NewsUrl setting points (127.0.0.1:8765)
        static void Download()
        {
            using (ManualResetEvent downloaded = new ManualResetEvent(false))
            {
                // The event may fire on another thread, so the ManualResetEvent lets the test
                // block until it does.
                EventHandler handler = (sender, e) => downloaded.Set();
                ApplicationSettingsManager.NewsDownloaded += handler;
                ApplicationSettingsManager.StartNewsDownload();
                // Waits at most 10 s. The handler is removed because the event is static and would
                // otherwise call Set on this disposed wait handle in a later download.
                bool done = downloaded.WaitOne(10000);
                ApplicationSettingsManager.NewsDownloaded -= handler;
                Assert.True(done, "news list not downloaded");
            }
        }

        [Fact]
        public void News_are_walked_in_order_and_read_ids_survive_a_new_download()
        {
            // user settings (read ids) in a fresh folder
            string home = Path.Combine(Path.GetTempPath(), "ShellTestsNews" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
            // Four levels up from the test output folder is the root that holds stubs/news.
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
            Process server = Process.Start(new ProcessStartInfo("python3", "-m http.server --bind 127.0.0.1 8765 -d " + Path.Combine(root, "stubs/news"))
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            try
            {
                // Polls the port up to 100 times at 100 ms intervals; if the port never opens,
                // Download fails on its own timeout.
                for (int i = 0; i < 100 && !Listening(); i++) Thread.Sleep(100);
                Download();
                // Items come newest first: id 3, then 2 once 3 is read.
                Assert.Equal(3, ApplicationSettingsManager.NextUnreadedNews.id);
                Assert.NotNull(ApplicationSettingsManager.NextUnreadedNews.Image);
                ApplicationSettingsManager.MarkNewsAsRead(3);
                Assert.Equal(2, ApplicationSettingsManager.NextUnreadedNews.id);

                Download();
                // Read id 3 survives the fresh download, so 2 is still next.
                Assert.Equal(2, ApplicationSettingsManager.NextUnreadedNews.id);
                ApplicationSettingsManager.MarkNewsAsRead(2);
                ApplicationSettingsManager.MarkNewsAsRead(1);
                // With all three read, nothing is left to offer.
                Assert.Null(ApplicationSettingsManager.NextUnreadedNews);
            }
            finally
            {
                // Runs even on failure, so port 8765 is freed and the temporary folder removed.
                server.Kill();
                Directory.Delete(home, true);
            }
        }

        static bool Listening()
        {
            // A successful connection means the server is listening; a refused one raises
            // SocketException.
            try { using (new TcpClient("127.0.0.1", 8765)) return true; }
            catch (SocketException) { return false; }
        }
    }
}
