/*
 * Checks uploads to a local FTP server made by FtpServer, with each project's FTP settings pointed
 * at its "site" folder through server.Use. A changed-files upload (second argument true) sends
 * only the files logged as modified, while a full upload sends everything under the project's bin
 * folder, both with paths relative to bin. Error windows are captured by Answers on ErrorView.
 * Each test then checks the bool result, the files on the server and PresentModifiedFiles. The
 * cancel test hooks ftpUploadProgressChanged to press the progress dialog's cancel button partway
 * through.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValroRo.BusinessObjects;
using ValroRo.Mediators;
using ValroRo.UICore.MessageWindows;
using ValroRo.UICore.ProcessViews2.ProcessView;
using Xunit;

namespace ProjectWork.Tests
{
    /// <summary>Uploads through ProjectManipulateMediator.UploadProject, as the Manage project plugin starts them.</summary>
    public class UploadTests
    {
        [Fact]
        public void UploadChangedFiles_SendsOnlyLoggedFilesRelativeToBin_AndEmptiesTheLog()
        {
            using (FtpServer server = new FtpServer())
            using (Answers errors = new Answers().Every<ErrorView>())
            {
                Project project = Site.Open(Site.Project(z => server.Use(z, "site")));
                // A freshly opened project starts with nothing logged.
                Assert.False(project.PresentModifiedFiles());

                string photo = Path.Combine(Site.NewFolder(), "photo.png");
                using (Bitmap bmp = new Bitmap(4, 2)) bmp.Save(photo);
                project.CopyMedia(photo, "photo.png");
                // The same name logged under two folders: both files go.
                string swf = Path.Combine(Site.NewFolder(), "library.swf");
                File.WriteAllText(swf, "movie");
                project.CopyMedia(swf, "library.swf");
                project.Library = swf;
                project.global.bg.color = "#000000";
                // The background colour change is written to data/global.xml and index.html, so
                // both are logged.
                project.SaveXMLs();
                Assert.True(project.PresentModifiedFiles());

                // true selects the changed-files upload; the third argument is left empty.
                Assert.True(ProjectManipulateMediator.UploadProject(project, true, ""));

                // Paths are relative to the server's site folder, which mirrors bin; sample.jpg
                // and the unchanged panels are not sent.
                Assert.Equal(new[] { "assets/library.swf", "assets/photo.png", "data/global.xml", "index.html", "lib/library.swf" }, Site.Files(Path.Combine(server.Dir, "site")));
                Assert.Contains("#000000", File.ReadAllText(Path.Combine(Path.Combine(server.Dir, "site"), "index.html")));
                // A successful upload empties the log.
                Assert.False(project.PresentModifiedFiles());
            }
        }

        [Fact]
        public void FullUpload_SendsEveryFileUnderBinRelativeToBin()
        {
            using (FtpServer server = new FtpServer())
            using (Answers errors = new Answers().Every<ErrorView>())
            {
                Project project = Site.Open(Site.Project(z => server.Use(z, "site")));

                Assert.True(ProjectManipulateMediator.UploadProject(project, false, ""));

                string bin = Path.Combine(Site.Root(project), "bin");
                // The server copy must match bin's file list exactly, the nested panels folder
                // included.
                Assert.Equal(Site.Files(bin), Site.Files(Path.Combine(server.Dir, "site")));
                Assert.Contains("data/panels/news_blog[0].xml", Site.Files(Path.Combine(server.Dir, "site")));
                Assert.Equal(File.ReadAllBytes(Path.Combine(bin, "assets", "sample.jpg")), File.ReadAllBytes(Path.Combine(Path.Combine(server.Dir, "site"), "assets", "sample.jpg")));
            }
        }

        /// <summary>Reaches the database download with a local source instead of the vendor's server.</summary>
        class DownloadingProject : Project
        {
            /// <summary>
            /// Exposes the inherited download so a file URI can stand in for the HTTP source.
            /// </summary>
            public bool Download(string url) { return InternalDownloadHttpResponce(url); }
        }

        [Fact]
        public void FullUpload_AfterADatabaseDownload_LeavesTheDumpOutButTheSaveKeepsIt()
        {
            using (FtpServer server = new FtpServer())
            using (Answers errors = new Answers().Every<ErrorView>())
            {
                string path = Site.Project(z => server.Use(z, "site"));
                DownloadingProject project = new DownloadingProject();
                Assert.True(ProjectManipulateMediator.OpenProject(project, path));
                string dump = Path.Combine(Site.NewFolder(), "dump.sql");
                File.WriteAllText(dump, "CREATE TABLE users (pass TEXT);");
                // A file URI makes the download read the local dump.
                Assert.True(project.Download(new System.Uri(dump).AbsoluteUri));

                Assert.True(ProjectManipulateMediator.UploadProject(project, false, ""));
                Assert.True(ProjectManipulateMediator.SaveProject(project));

                // The dump stays out of the upload to the site.
                Assert.DoesNotContain(Site.Files(Path.Combine(server.Dir, "site")), f => f.EndsWith("backup.sql"));
                // The save still writes the dump into the project archive with its content
                // unchanged.
                Assert.Contains(Site.Entries(path), e => e.EndsWith("backup.sql") && Site.Entry(path, e) == "CREATE TABLE users (pass TEXT);");
            }
        }

        [Fact]
        public void FullUpload_CancelStopsBetweenFilesAndKeepsTheLog()
        {
            using (FtpServer server = new FtpServer())
            using (Answers errors = new Answers().Every<ErrorView>())
            {
                Project project = Site.Open(Site.Project(z => server.Use(z, "site")));
                project.global.bg.color = "#000000";
                project.SaveXMLs();

                // Events: "Generate file list", "Start uploading", then one per file sent. The
                // cancel button is clicked on the dialog after the first file, before the worker
                // goes on.
                int events = 0;
                project.ftpUploadProgressChanged += delegate
                {
                    // The third event is the first file sent; later events do nothing.
                    if (++events != 3) return;
                    // The handler runs on the upload worker, so the click is marshalled onto the
                    // dialog's thread with Invoke.
                    Form view = Application.OpenForms.OfType<ProcessView>().Single();
                    view.Invoke(new MethodInvoker(delegate { ((Button)view.Controls.Find("buttonCancel", true)[0]).PerformClick(); }));
                };

                // Cancelling makes the upload report failure without showing any error window.
                Assert.False(ProjectManipulateMediator.UploadProject(project, false, ""));

                Assert.Empty(errors.Messages);
                // Only the file sent before the click reached the server.
                Assert.Single(Site.Files(Path.Combine(server.Dir, "site")));
                // The log is not emptied, so a later upload still sends the changes.
                Assert.True(project.PresentModifiedFiles());
            }
        }

        [Fact]
        public void Upload_WithWrongPassword_ShowsTheUploadErrorAndFails()
        {
            using (FtpServer server = new FtpServer())
            using (Answers errors = new Answers().Every<ErrorView>())
            {
                Project project = Site.Open(Site.Project(z => server.Use(z, "site")));
                // Wrong credentials fail the login before any file is written, so even the server
                // root stays empty.
                project.settings.ftpsettings.ftpPass = "wrong";

                Assert.False(ProjectManipulateMediator.UploadProject(project, false, ""));

                Assert.Equal(new[] { "Upload error" }, errors.Messages);
                Assert.Empty(Site.Files(server.Dir));
            }
        }
    }
}
