/*
 * Checks how the media library is built from a project's bin/assets folder and its panel files,
 * and how copying, renaming, deleting and saving change it. Each test opens its own project
 * through Site.Open(Site.Project()) and brings in generated files with CopyMedia. It then calls
 * GetProjectMedia or SaveProject and inspects MediaItems, the assets folder or the saved zip. Test
 * media are made on the fly, a small Bitmap for images and Mp3 for sound, so their sizes and
 * lengths are known exactly. GetProjectMedia must run before MediaItems is read, and it reports
 * failure through its bool result plus an ErrorView message.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using Ionic.Zip;
using ValroRo.BusinessObjects;
using ValroRo.BusinessObjects.MediaLibraryModel;
using ValroRo.Mediators;
using ValroRo.SiteModel;
using ValroRo.SiteModel.playlist.xml;
using ValroRo.UICore.MessageWindows;
using Xunit;

namespace ProjectWork.Tests
{
    /// <summary>Media library data through ProjectManipulateMediator.GetProjectMedia and the project's own members, as the Media library plugin uses them.</summary>
    public class MediaTests
    {
        /// <summary>
        /// A short constant-bitrate MP3: MPEG-1 Layer III frames at 128 kbit/s, 44.1 kHz, each
        /// 417 bytes (a header and silent data), 26 ms of sound each.
        /// </summary>
        static byte[] Mp3(int frames)
        {
            // Only the first three bytes of each 417-byte frame are set and the rest stay zero, so
            // 10 frames make 4170 bytes and 40 frames last about 40 × 26 ms = 1.04 s.
            byte[] data = new byte[frames * 417];
            for (int i = 0; i < frames; i++)
            {
                data[i * 417] = 0xFF;
                data[i * 417 + 1] = 0xFB;
                data[i * 417 + 2] = 0x90;
            }
            return data;
        }

        /// <summary>
        /// This is the folder CopyMedia puts files into and the library scans; Site.Root gives the
        /// project's working folder.
        /// </summary>
        static string Assets(Project project)
        {
            return Path.Combine(Site.Root(project), "bin", "assets");
        }

        [Fact]
        public void GetProjectMedia_ListsAssetsAndPanelsByKind_WithSizeThumbAndUse()
        {
            Project project = Site.Open(Site.Project());
            string source = Site.NewFolder();
            // A 32x16 image has a 2:1 aspect, which the thumbnail check below relies on.
            using (Bitmap bmp = new Bitmap(32, 16)) bmp.Save(Path.Combine(source, "unused.png"));
            File.WriteAllBytes(Path.Combine(source, "tone.mp3"), Mp3(10));
            project.CopyMedia(Path.Combine(source, "unused.png"), "unused.png");
            project.CopyMedia(Path.Combine(source, "tone.mp3"), "tone.mp3");
            // Adds a panel that nothing links to, so it should be listed but marked unused; the
            // returned name is checked against the numbering below.
            string newPanel = project.CreateEmptyPanelContent(PanelType.simple);

            Assert.True(ProjectManipulateMediator.GetProjectMedia(project));

            // sample comes with the project made by Site.Project and is used by it, unlike the
            // files copied in above.
            ImageLibraryItem sample = Assert.IsType<ImageLibraryItem>(project.MediaItems.Single(i => i.Name == "sample"));
            Assert.True(sample.Used);
            // Size is the file's byte length as a plain number string, not a formatted size.
            Assert.Equal(new FileInfo(Path.Combine(Assets(project), "sample.jpg")).Length.ToString(), sample.Size);
            Assert.Equal(64, sample.Thumb.Height);
            ImageLibraryItem unused = Assert.IsType<ImageLibraryItem>(project.MediaItems.Single(i => i.Name == "unused"));
            Assert.False(unused.Used);
            Assert.Equal("32x16", unused.ImageSize);
            // The thumbnail keeps the aspect at height 64: 32x16 scales by 4 to 128x64.
            Assert.Equal(new Size(128, 64), unused.Thumb.Size);
            SoundLibraryItem tone = Assert.IsType<SoundLibraryItem>(project.MediaItems.Single(i => i.Name == "tone"));
            // 10 frames × 417 bytes gives "4170".
            Assert.Equal((10 * 417).ToString(), tone.Size);
            Assert.False(tone.Used);

            // Panel items are named without extension, so ".xml" is added back to compare with the
            // name CreateEmptyPanelContent returned.
            var panels = project.MediaItems.OfType<XMLLibraryItem>().ToDictionary(i => i.Name + ".xml", i => i.Used);
            // Five panels come with the project; the added one becomes simple[1], numbered after
            // the existing simple[0].
            Assert.Equal(new[] { "gallery[0].xml", "news[0].xml", "news_blog[0].xml", "simple[0].xml", "simple[1].xml", "simple_contactform[0].xml" }, panels.Keys.OrderBy(k => k));
            Assert.Equal("simple[1].xml", newPanel);
            Assert.False(panels[newPanel]);
            Assert.True(panels["news_blog[0].xml"]);
        }

        [Fact]
        public void GetProjectMedia_WithADamagedImage_ShowsTheErrorAndFails()
        {
            Project project = Site.Open(Site.Project());
            // Text saved under a .jpg name makes image loading fail while the library is built.
            File.WriteAllText(Path.Combine(Assets(project), "damaged.jpg"), "not an image");

            // Answers collects the messages of the ErrorView windows shown inside the block.
            using (Answers errors = new Answers().Every<ErrorView>())
            {
                Assert.False(ProjectManipulateMediator.GetProjectMedia(project));
                Assert.Equal(new[] { "Get media error" }, errors.Messages);
            }
        }

        [Fact]
        public void CopyAndRenameMedia_NumbersAClash_AndDeleteMediaRemovesFileAndEntry()
        {
            Project project = Site.Open(Site.Project());
            // The library is loaded first so the copied file is added to an existing MediaItems
            // list.
            Assert.True(ProjectManipulateMediator.GetProjectMedia(project));
            string source = Path.Combine(Site.NewFolder(), "sample.jpg");
            File.Copy(Path.Combine(Assets(project), "sample.jpg"), source);

            string result;
            // The source has the same name as an existing asset, so the copy gets the first free
            // bracketed number; result receives its new path.
            project.CopyAndRenameMedia(source, out result);

            Assert.Equal("sample[0].jpg", Path.GetFileName(result));
            Assert.True(File.Exists(Path.Combine(Assets(project), "sample[0].jpg")));
            Assert.IsType<ImageLibraryItem>(project.MediaItems.Single(i => i.Name == "sample[0]"));

            // DeleteMedia takes the file name with extension, while items are matched by name
            // without it.
            project.DeleteMedia("sample[0].jpg");

            Assert.False(File.Exists(Path.Combine(Assets(project), "sample[0].jpg")));
            Assert.DoesNotContain(project.MediaItems, i => i.Name == "sample[0]");
            Assert.Contains(project.MediaItems, i => i.Name == "sample");
        }

        /// <summary>As the Manage project plugin saves: a browser snapshot, then SaveProject.</summary>
        [Fact]
        public void Save_FillsAnMp3sLength_AndStoresTheSnapshot()
        {
            Project project = Site.Open(Site.Project());
            string mp3 = Path.Combine(Site.NewFolder(), "tone.mp3");
            File.WriteAllBytes(mp3, Mp3(40));
            project.CopyMedia(mp3, "tone.mp3");
            // The song is added with no length; saving must fill the len attribute from the MP3
            // itself.
            project.playlist.Songs.Add(new song { media = "tone.mp3", trackname = "Tone" });
            project.playlist.ListChanged();

            // The snapshot is stored in the project zip as preview.png.
            using (Bitmap snapshot = new Bitmap(16, 16)) project.AddSnapshot(snapshot);
            Assert.True(ProjectManipulateMediator.SaveProject(project));

            XmlDocument playlist = new XmlDocument();
            using (ZipFile zip = ZipFile.Read(project.ProjectFileName))
            {
                Assert.NotNull(zip["preview.png"]);
                playlist.Load(zip["bin/data/playlist.xml"].OpenReader());
            }
            // len is read from the playlist written inside the saved project zip, not from the
            // working folder.
            string len = ((XmlElement)playlist.SelectSingleNode("//item[@media='tone.mp3']")).GetAttribute("len");
            // 40 frames × 26 ms = 1.04 s, so a length computed from the frames lands between 1.0
            // and 1.1 s.
            Assert.InRange(TimeSpan.Parse(len).TotalSeconds, 1.0, 1.1);
        }
    }
}
