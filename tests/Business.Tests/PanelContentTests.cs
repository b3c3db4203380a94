/*
 * Tests panel content files on a project opened from a fresh copy of the blank template: creating
 * them empty, with CreateFishPanelContent from a sample under _templates, or by copying an
 * existing file, then loading and saving them. Each test opens its own project through Site, so
 * new file indexes start after the template's own [0] files and edits never carry over between
 * tests. Each result is checked three ways: by the returned name, by the loaded object and by the
 * project's file log read through DAOManager.logdao.
 */
using System.IO;
using System.Linq;
using ValroRo.BusinessObjects;
using ValroRo.BusinessObjects.DAO;
using ValroRo.SiteModel;
using ValroRo.SiteModel.content.gallery2.xml;
using ValroRo.SiteModel.content.news.xml;
using ValroRo.SiteModel.content.simple.xml;
using Xunit;

namespace Business.Tests
{
    public class PanelContentTests
    {
        /// <summary>
        /// Names of the files the project log records. The log is loaded from the temporary folder
        /// Site.Root gives, and the cast turns the untyped files list into projectFileInfo entries.
        /// </summary>
        private static string[] LoggedFiles(Project project)
        {
            return DAOManager.logdao.Load(Site.Root(project)).files.Cast<ValroRo.SiteModel.projectsettings.xml.projectFileInfo>().Select(f => f.fileName).ToArray();
        }

        [Fact]
        public void CreateContent_EmptyFromSampleAndByCopying()
        {
            Project project = Site.Open(Site.Project());

            string empty = project.CreateEmptyPanelContent(PanelType.news);
            string sample = project.CreateFishPanelContent(PanelType.gallery);
            // Each new name takes the next free index for its type. The template holds news[0],
            // gallery[0] and news_blog[0], so all three new files get [1].
            string copy = project.CreatePanelContentByCopying(PanelType.news_blog, "news_blog[0].xml");

            Assert.Equal("news[1].xml", empty);
            Assert.Empty(((news)project.LoadPanelContent(PanelType.news, empty)).News);
            Assert.Equal("gallery[1].xml", sample);
            category category = (category)((gallery)project.LoadPanelContent(PanelType.gallery, sample)).Categoryes[0];
            Assert.Equal("Pictures", category.name);
            Assert.Equal("news_blog[1].xml", copy);
            news_item_blog post = (news_item_blog)((news_blog)project.LoadPanelContent(PanelType.news_blog, copy)).News[0];
            // The copy keeps the source file's items, so its first post carries the source's id.
            Assert.Equal("3", post.id);
            // news[*].xml lists news files only, not news_blog ones.
            Assert.Equal(new[] { "news[0].xml", "news[1].xml" }, project.GetContentFiles(PanelType.news).OrderBy(f => f));
            Assert.True(project.PanelContentFileExists(copy));
            // Subset rather than Equal, so the check holds whatever else the log lists.
            Assert.Subset(new[] { empty, sample, copy }.ToHashSet(), LoggedFiles(project).ToHashSet());
        }

        [Fact]
        public void CreateFromSample_WithoutSampleFile_Throws()
        {
            Project project = Site.Open(Site.Project());
            // With the simple sample removed, creating from the sample has nothing to read and
            // fails with FileNotFoundException.
            File.Delete(Path.Combine(Site.Root(project), "bin", "data", "_templates", "simple.xml"));

            Assert.Throws<FileNotFoundException>(() => project.CreateFishPanelContent(PanelType.simple));
        }

        [Fact]
        public void LoadAndSaveContent_WritesFileAndLogsIt()
        {
            Project project = Site.Open(Site.Project());
            simple content = (simple)project.LoadPanelContent(PanelType.simple, "simple[0].xml");
            Assert.Equal("Welcome", content.titleblock.strInfo);

            content.titleblock.strInfo = "Hello";
            project.SavePanelContent(content, "simple[0].xml");

            Assert.Equal("Hello", ((simple)project.LoadPanelContent(PanelType.simple, "simple[0].xml")).titleblock.strInfo);
            // The text reaches the panels folder of the project's temporary root as CDATA, not
            // only the object in memory.
            Assert.Contains("<![CDATA[Hello]]>", File.ReadAllText(Path.Combine(Site.Root(project), "bin", "data", "panels", "simple[0].xml")));
            Assert.Contains("simple[0].xml", LoggedFiles(project));
        }
    }
}
