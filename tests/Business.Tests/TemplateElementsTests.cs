/*
 * Checks that setting a project's Library and Preloader copies the chosen swf files into bin/lib
 * under the fixed names library.swf and preloader.swf, whatever the source names are, and logs
 * each copy with the path bin\lib. The project is a fresh template zip opened from its own folder,
 * so the source files can sit next to it.
 */
using System.IO;
using System.Linq;
using ValroRo.BusinessObjects;
using ValroRo.BusinessObjects.DAO;
using ValroRo.SiteModel.projectsettings.xml;
using Xunit;

namespace Business.Tests
{
    public class TemplateElementsTests
    {
        [Fact]
        public void SettingLibraryAndPreloader_CopiesSwfIntoLibAndLogsIt()
        {
            string folder = Site.NewFolder();
            Project project = Site.Open(Site.Zip(Path.Combine(folder, "site.fcp")));
            string library = Path.Combine(folder, "my library.swf");
            string preloader = Path.Combine(folder, "loader.swf");
            File.WriteAllText(library, "library movie");
            File.WriteAllText(preloader, "preloader movie");

            project.Library = library;
            project.Preloader = preloader;
            // A missing file is skipped without error or log entry.
            project.Preloader = Path.Combine(folder, "missing.swf");

            string lib = Path.Combine(Site.Root(project), "bin", "lib");
            Assert.Equal("library movie", File.ReadAllText(Path.Combine(lib, "library.swf")));
            Assert.Equal("preloader movie", File.ReadAllText(Path.Combine(lib, "preloader.swf")));
            projectFileInfo[] logged = DAOManager.logdao.Load(Site.Root(project)).files.Cast<projectFileInfo>().ToArray();
            // There are only two entries: the missing preloader added no log line and left the
            // copied preloader.swf in place.
            Assert.Equal(new[] { "library.swf", "preloader.swf" }, logged.Select(f => f.fileName));
            Assert.All(logged, f => Assert.Equal(@"bin\lib", f.filePath));
        }
    }
}
