/*
 * Tests for opening, saving and creating whole projects through ProjectManipulateMediator and
 * ProjectManager. Each test zips a fresh copy of the blank template with Site, edits the model and
 * saves. It then reads entries straight from the zip with Site.Entry, so the checks see what
 * reached the disk and not only the objects in memory. Besides plain field writes, the tests cover
 * the side effects of a save: the .bak copy of the previous file, the background colour written
 * into index.html, panel widths that follow the left submenu, and item ids and references rebuilt
 * from page names.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValroRo.BusinessObjects;
using ValroRo.Mediators;
using ValroRo.SiteModel;
using ValroRo.SiteModel.content.news.xml;
using ValroRo.UICore.MessageWindows;
using ValroRo.UICore.ProcessViews2.ProcessView;
using Xunit;

namespace Business.Tests
{
    public class ProjectTests
    {
        [Fact]
        public void OpenProject_LoadsModelsShowsProgressAndClosesView()
        {
            string path = Site.Project();
            Project project = new Project();
            // These four are set from the worker thread at the first progress event and read after
            // OpenProject returns. If the view never closed, closingCaption stays null and
            // closingProgress stays -1.
            ProcessView view = null;
            string closingCaption = null;
            int closingProgress = -1;
            bool hooked = false;
            // At the first progress event the worker waits for the shown view and watches its
            // closing, when the mediator's handlers have set every progress.
            project.loadProgressChanged += delegate
            {
                // Only the first event hooks the view. Later events return at once, so FormClosing
                // gets a single handler.
                if (hooked) return;
                hooked = true;
                while ((view = Application.OpenForms.OfType<ProcessView>().FirstOrDefault()) == null) Thread.Sleep(10);
                // The handler is attached through Invoke, so it runs on the thread that owns the
                // view's controls.
                view.Invoke(new MethodInvoker(delegate
                {
                    view.FormClosing += delegate
                    {
                        // These values are read as the form closes, before it is disposed, so the
                        // last caption and progress value can still be checked after OpenProject
                        // returns.
                        closingCaption = view.Controls.Find("labelCaption", true)[0].Text;
                        closingProgress = ((ProgressBar)view.Controls.Find("progressBar", true)[0]).Value;
                    };
                }));
            };

            Assert.True(ProjectManipulateMediator.OpenProject(project, path));

            Assert.Equal("blank", project.global.TemplateID);
            Assert.Equal(5, project.pages.Pages.Count);
            Assert.Equal("127.0.0.1", project.settings.ftpsettings.ftpIp);
            Assert.NotNull(project.playlist);
            Assert.Equal("My site", project.footer.strFooterInfo);
            Assert.Equal(path, project.ProjectFileName);
            // A project that has just been loaded counts as unchanged, even though loading filled
            // every model.
            Assert.False(project.Changed);
            Assert.Equal("Loading complete", closingCaption);
            Assert.Equal(100, closingProgress);
            Assert.True(view.IsDisposed);
        }

        [Fact]
        public void OpenProject_DamagedFile_ShowsErrorViewAndReturnsFalse()
        {
            string path = Path.Combine(Site.NewFolder(), "damaged.fcp");
            File.WriteAllText(path, "not a zip");
            Project project = new Project();
            // ErrorView messages shown while the block runs are read back from errors.Messages.
            using (Answers errors = new Answers().Every<ErrorView>())
            {
                Assert.False(ProjectManipulateMediator.OpenProject(project, path));
                Assert.Equal(new[] { "Open project error" }, errors.Messages);
            }
            // A failed open leaves the file name empty rather than set to the damaged path.
            Assert.Equal("", project.ProjectFileName);
        }

        [Fact]
        public void SaveProject_ZipHoldsEditsPreviousFileKeptAsBak()
        {
            string path = Site.Project();
            // The bytes from before the save are kept so they can be compared with the .bak copy
            // the save leaves.
            byte[] original = File.ReadAllBytes(path);
            Project project = Site.Open(path);
            project.global.sitename.value = "Edited site";
            project.global.bg.color = "#123456";
            // Setting fields through the model marks the project changed; a successful save clears
            // the flag again.
            Assert.True(project.Changed);

            Assert.True(ProjectManipulateMediator.SaveProject(project));

            Assert.False(project.Changed);
            Assert.Equal(original, File.ReadAllBytes(path + ".bak"));
            Assert.Contains("value=\"Edited site\"", Site.Entry(path, "bin/data/global.xml"));
            // Saving global.xml also writes its background colour into index.html.
            string index = Site.Entry(path, "bin/index.html");
            Assert.Contains("background-color: #123456;", index);
            Assert.Contains("bgcolor: \"#123456\"", index);

            // A colour written without the hash starts with a digit.
            project.global.bg.color = "0a0b0c";
            // The same project is saved a second time. The colour goes into both places in
            // index.html exactly as given, with no hash added.
            Assert.True(ProjectManipulateMediator.SaveProject(project));
            index = Site.Entry(path, "bin/index.html");
            Assert.Contains("background-color: 0a0b0c;", index);
            Assert.Contains("bgcolor: \"0a0b0c\"", index);
        }

        [Fact]
        public void EnablingTheLeftSubmenu_MarksProjectChangedAndNarrowsPanels()
        {
            string path = Site.Project();
            Project project = Site.Open(path);

            // Setting EnableThis alone is enough to set Changed.
            project.global.leftsubmenu.EnableThis = true;

            Assert.True(project.Changed);
            Assert.True(ProjectManipulateMediator.SaveProject(project));
            Assert.Contains("<leftsubmenu enable=\"1\"", Site.Entry(path, "bin/data/global.xml"));
            // The single panels make room for the menu: 1000 - 200.
            Assert.Contains("<panel size=\"800\" type=\"news\"", Site.Entry(path, "bin/data/pages.xml"));
        }

        [Fact]
        public void SaveAs_WritesProjectUnderNewNameAndLeavesOldFile()
        {
            string folder = Site.NewFolder();
            // Site.Zip is used rather than Site.Project so that the new copy.fcp can sit in the
            // same folder.
            string path = Site.Zip(Path.Combine(folder, "site.fcp"));
            byte[] original = File.ReadAllBytes(path);
            Project project = Site.Open(path);
            project.settings.url = "http://127.0.0.1/copy/";
            string newPath = Path.Combine(folder, "copy.fcp");

            // As the plugins do: the new name is set, then the project is saved.
            project.ProjectFileName = newPath;
            Assert.True(ProjectManipulateMediator.SaveProject(project));

            Assert.Contains("http://127.0.0.1/copy/", Site.Entry(newPath, "bin/data/settings.xml"));
            // The old file is left byte for byte. No .bak is made for the new name, because no
            // file existed there before.
            Assert.Equal(original, File.ReadAllBytes(path));
            Assert.False(File.Exists(newPath + ".bak"));
            Assert.False(project.Changed);
        }

        [Fact]
        public void SavingEditedPages_GivesNewItemIdsAndRewritesReferences()
        {
            string path = Site.Project();
            Project project = Site.Open(path);
            news content = (news)project.LoadPanelContent(PanelType.news, "news[0].xml");
            // The new item has no id yet; saving the project gives it one.
            news_item added = new news_item { browsertitle = "Second news" };
            content.News.Add(added);
            project.SavePanelContent(content, "news[0].xml");
            ((ValroRo.SiteModel.pages.xml.page)project.pages.Pages[1]).name = "Latest";
            // Page 1 is renamed to Latest. The item reference and links checked below are built
            // from this name, which gives /latest/news.
            project.pages.ListChanged();

            Assert.True(ProjectManipulateMediator.SaveProject(project));

            // The template's largest item id is 4: GetMaxItemId gives 5 and the blank id gets 6.
            news saved = (news)project.LoadPanelContent(PanelType.news, "news[0].xml");
            news_item item = saved.News.Cast<news_item>().Last();
            Assert.Equal("6", item.id);
            Assert.Equal("/latest/news/6", item.reference);
            // The page keeps its reference; links are built from the new name.
            Assert.Contains("reference=\"/news\"", Site.Entry(path, "bin/data/pages.xml"));
            string references = Site.Entry(path, "bin/data/references.xml");
            // The link id and the address both end in the new item id 6, under the renamed page.
            Assert.Contains("<link id=\"1.0.0.0.6\" address=\"/latest/news/6\" title=\"Second news\" />", references);
            Assert.Contains("<link id=\"1.0.0\" address=\"/latest/news\" title=\"News\" />", references);
        }

        [Fact]
        public void CreateNewProject_CopiesTemplateIntoProjectsFolder()
        {
            // The template is the blank template zipped under the template extension, in a folder
            // of its own.
            string template = Site.Zip(Path.Combine(Site.NewFolder(), "blank." + ProjectManager.TemplateExt));
            // A GUID name cannot already be present in the shared projects folder, so the
            // ProjectExists check starts false.
            string name = Guid.NewGuid().ToString("N") + "." + ProjectManager.ProjectExt;
            // PathToProjects is a shared folder outside the test folders. It is created if
            // missing, and the finally block deletes the created file.
            Directory.CreateDirectory(ProjectManager.PathToProjects);
            Assert.False(ProjectManager.ProjectExists(name));

            string created = ProjectManager.CreateNewProject(template, name);
            try
            {
                Assert.True(ProjectManager.ProjectExists(name));
                // The new project is a byte-for-byte copy of the template.
                Assert.Equal(File.ReadAllBytes(template), File.ReadAllBytes(created));
            }
            finally
            {
                File.Delete(created);
            }
        }
    }
}
