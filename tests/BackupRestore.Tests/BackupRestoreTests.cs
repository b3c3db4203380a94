using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Business.Tests;
using ManageProject.Editors.UI;
using ValroRo.BusinessObjects;
using ValroRo.Shell;
using Xunit;

namespace BackupRestore.Tests
{
    /// <summary>
    /// The Backup/Restore wizard opened by the plugin's Open as the shell calls it, its pages and
    /// dialogs answered from the test.
    /// </summary>
    public class BackupRestoreTests
    {
        static string Projects { get { return Path.GetFullPath(RenveZoManager.PathToProjects); } }

        /// <summary>A fresh project from the blank template in the projects folder the dialogs list.</summary>
        static string NewProject()
        {
            Directory.CreateDirectory(Projects);
            return ProjectFiles.MakeProject(Projects, "br-" + Guid.NewGuid().ToString("N") + ".fcp");
        }

        static string[] Entries(string zipPath)
        {
            using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(zipPath))
                return zip.EntryFileNames.OrderBy(n => n).ToArray();
        }

        static void Open(Script script)
        {
            new MainController().Open("", "", new Panel());
            Assert.Equal(0, script.Left);
            Assert.Empty(script.Unexpected);
        }

        /// <summary>Installs the plugin where the shell looks and presses its button in the shell behind the licence.</summary>
        static void FromShell(Script script)
        {
            string plugins = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Fancy", "Plugins");
            Directory.CreateDirectory(plugins);
            File.Copy(typeof(MainController).Assembly.Location, Path.Combine(plugins, "BackupRestore.DLL"), true);
            using (mainForm form = new mainForm())
            {
                new mainController<mainForm>(form);
                form.Show();
                form.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "Backup/Restore").PerformClick();
            }
            Assert.Equal(0, script.Left);
            Assert.Empty(script.Unexpected);
        }

        [Fact]
        public void Backup_FromTheShellButton_SavesTheProjectUnderTheBackupName()
        {
            string project = NewProject();
            string name = "br-backup-" + Guid.NewGuid().ToString("N");
            using (Script script = new Script().Next().Choose("Backup website")
                .Browse("btnEditPathToProject").Pick(Path.GetFileName(project)).Browse("btnEditPathToBackup").Name(name)
                .Next().Finish().Message())
            {
                FromShell(script);
                Assert.Equal(new[] { "pageBackupRestore", "pageBackup", "pageFinish" }, script.Pages);
                Assert.Equal(new[] { "Creating backup complete." }, script.Messages);
            }
            string backup = Path.Combine(Projects, name + ".fcp");
            Assert.Equal(Entries(project), Entries(backup));
            Assert.Equal(ProjectFiles.Entry(project, "bin/data/settings.xml"), ProjectFiles.Entry(backup, "bin/data/settings.xml"));
        }

        [Fact]
        public void Restore_FromTheShellButton_ShowsTheBackupsSettings_AndUploadsTheWholeSiteWithTheEditedFtpFolder()
        {
            using (FtpServer server = new FtpServer())
            {
                string other = NewProject(), backup = NewProject();
                server.Use(backup);
                string[] groups = null;
                string login = null;
                // A second choice of file replaces the first one's settings.
                using (Script script = new Script().Next().Choose("Install/Restore website")
                    .Browse("btnSelectBackupFile").Pick(Path.GetFileName(other)).Browse("btnSelectBackupFile").Pick(Path.GetFileName(backup))
                    .Wizard(f =>
                    {
                        groups = new[] { "pnlFtpSettings", "pnlDbSettings" }.Select(p => Script.Named(f, p).Controls[0].Text).ToArray();
                        login = Field(f, "Ftp login").Text;
                        Field(f, "Target folder").Text = "restored";
                    })
                    .Next().Finish())
                {
                    FromShell(script);
                    Assert.Equal(new[] { "pageBackupRestore", "pageRestore", "pageFinish" }, script.Pages);
                    Assert.Empty(script.Messages);
                }
                Assert.Equal(new[] { "FTP server settings", "Database settings" }, groups);
                Assert.Equal("fancy", login);
                // Every file of the backup's site (plus the change log the opened project keeps).
                string site = Path.Combine(server.Dir, "restored");
                Assert.Equal(Entries(backup).Where(e => e.StartsWith("bin/") && !e.EndsWith("/")).Select(e => e.Substring(4)).Concat(new[] { "data/log.xml" }).OrderBy(f => f), Files(site));
                Assert.Equal(ProjectFiles.Entry(backup, "bin/index.html"), File.ReadAllText(Path.Combine(site, "index.html")));
            }
        }

        [Fact]
        public void Next_RefusesAMissingProjectOrBackupFile_AndAnEmptyBackupName_StayingOnThePage()
        {
            string project = NewProject();
            string missing = Path.Combine(Projects, "missing.fcp");
            string backup = NewProject();
            string target = Path.Combine(Projects, "br-never-" + Guid.NewGuid().ToString("N") + ".fcp");
            using (Script script = new Script().Next().Choose("Backup website")
                .Wizard(f => { Script.Named(f, "btnEditPathToProject").Text = missing; Script.Named(f, "btnEditPathToBackup").Text = target; }).Next().Message()
                .Wizard(f => { Script.Named(f, "btnEditPathToProject").Text = project; Script.Named(f, "btnEditPathToBackup").Text = ""; }).Next().Message()
                .Back().Choose("Install/Restore website").Browse("btnSelectBackupFile").Pick(Path.GetFileName(backup))
                .Wizard(f => File.Delete(backup)).Next().Message()
                .Cancel())
            {
                Open(script);
                Assert.Equal(new[] { "pageBackupRestore", "pageBackup", "pageBackup", "pageBackup", "pageBackupRestore", "pageRestore", "pageRestore" }, script.Pages);
                Assert.Equal(new[] { "File not exsits:" + missing, "Choose backup file name", "File not exists: " + backup }, script.Messages);
            }
            Assert.False(File.Exists(target));
        }

        [Fact]
        public void Back_ReturnsToThePagesTheWizardNames_AndCancelDoesNothing()
        {
            string project = NewProject();
            string target = Path.Combine(Projects, "br-never-" + Guid.NewGuid().ToString("N") + ".fcp");
            using (Script script = new Script().Next().Choose("Backup website").Back().Choose("Backup website")
                .Wizard(f => { Script.Named(f, "btnEditPathToProject").Text = project; Script.Named(f, "btnEditPathToBackup").Text = target; })
                .Next().Back().Back().Choose("Install/Restore website").Back().Choose("Install/Restore website")
                .Browse("btnSelectBackupFile").Pick(Path.GetFileName(project)).Next().Back().Next()
                .Cancel())
            {
                Open(script);
                Assert.Equal(new[] { "pageBackupRestore", "pageBackup", "pageBackupRestore", "pageBackup", "pageFinish", "pageBackup", "pageBackupRestore",
                    "pageRestore", "pageBackupRestore", "pageRestore", "pageFinish", "pageRestore", "pageFinish" }, script.Pages);
                Assert.Empty(script.Messages);
            }
            Assert.False(File.Exists(target));
        }

        /// <summary>The text box of the class editor field with this caption.</summary>
        static Control Field(Form wizard, string caption)
        {
            baseEditorView field = Script.All(wizard).OfType<baseEditorView>().First(v => Script.Named(v, "lblCaption").Text == caption);
            return Script.Named(field, "textValue");
        }

        static string[] Files(string folder)
        {
            if (!Directory.Exists(folder)) return new string[0];
            return Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Select(f => f.Substring(folder.Length + 1).Replace('\\', '/')).OrderBy(f => f).ToArray();
        }
    }
}
