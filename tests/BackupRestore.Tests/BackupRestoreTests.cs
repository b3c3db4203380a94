/*
 * Drives the Backup/Restore wizard end to end with a scripted Answers object. Each test chains
 * steps such as Next, Back, Choose, Browse, Pick, Wizard, Finish and Message, then runs them
 * either by calling the controller's Open directly or by pressing the shell's button. The
 * WizardSteps extensions act on the form whose type is named MainView and press the
 * WizardControl's own buttons by their text. After each Next and Back they record the visible
 * page's name in script.Notes, so a test can assert the exact path taken through the pages. Once
 * the script has run, the tests compare script.Messages with the expected box texts and check the
 * files on disk.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraWizard;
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
        static string Projects { get { return Site.Projects; } }

        /// <summary>A fresh project from the blank template in the projects folder the dialogs list.</summary>
        static string NewProject(Action<Ionic.Zip.ZipFile> edit = null)
        {
            // The GUID in "N" format (32 hex digits, no hyphens) keeps each test's project
            // distinct in the shared projects folder, so tests and repeated runs don't pick up
            // each other's files.
            return Site.Zip(Path.Combine(Projects, "br-" + Guid.NewGuid().ToString("N") + ".fcp"), edit);
        }

        static string[] Entries(string zipPath)
        {
            return Site.Entries(zipPath);
        }

        static void Open(Answers script)
        {
            // Open gets two empty strings and a new Panel that is not added to any form; the
            // wizard form it opens is then driven by the script.
            script.Do(() => new MainController().Open("", "", new Panel()));
        }

        /// <summary>Installs the plugin where the shell looks and presses its button in the shell behind the licence.</summary>
        static void FromShell(Answers script)
        {
            // Single fails the test unless exactly one shell button reads "Backup/Restore". The
            // shell form is disposed only after the whole script has run inside the using block.
            using (mainForm form = Ui.Shell(typeof(MainController).Assembly))
                script.Do(() => Ui.Buttons(form).Single(b => b.Text == "Backup/Restore").PerformClick());
        }

        [Fact]
        public void Backup_FromTheShellButton_SavesTheProjectUnderTheBackupName()
        {
            string project = NewProject();
            string name = "br-backup-" + Guid.NewGuid().ToString("N");
            // Notes gets one entry per Next. The first Next reaches pageBackupRestore, Choose's
            // own Next reaches pageBackup, and the last Next reaches pageFinish; Finish adds none,
            // which gives the three names asserted below.
            using (Answers script = new Answers().Next().Choose("Backup website")
                .Browse("btnEditPathToProject").Pick(Path.GetFileName(project)).Browse("btnEditPathToBackup").Pick(null, name)
                .Next().Finish().Message())
            {
                FromShell(script);
                Assert.Equal(new[] { "pageBackupRestore", "pageBackup", "pageFinish" }, script.Notes);
                Assert.Equal(new[] { "Creating backup complete." }, script.Messages);
            }
            // The backup is expected in the projects folder under the chosen name plus ".fcp".
            // Matching entry lists and settings.xml contents shows the archive holds the same
            // project.
            string backup = Path.Combine(Projects, name + ".fcp");
            Assert.Equal(Entries(project), Entries(backup));
            Assert.Equal(Site.Entry(project, "bin/data/settings.xml"), Site.Entry(backup, "bin/data/settings.xml"));
        }

        [Fact]
        public void Restore_FromTheShellButton_ShowsTheBackupsSettings_AndUploadsTheWholeSiteWithTheEditedFtpFolder()
        {
            using (FtpServer server = new FtpServer())
            {
                // Only the backup's archive gets the edit from server.Use. Picking other first and
                // backup second lets the asserts show which file's settings the wizard ends up
                // with.
                string other = NewProject(), backup = NewProject(z => server.Use(z));
                string[] groups = null;
                string login = null;
                // A second choice of file replaces the first one's settings.
                using (Answers script = new Answers().Next().Choose("Install/Restore website")
                    .Browse("btnSelectBackupFile").Pick(Path.GetFileName(other)).Browse("btnSelectBackupFile").Pick(Path.GetFileName(backup))
                    .Wizard(f =>
                    {
                        // Takes the first child's Text of each settings panel; the asserts below
                        // expect these to be the group captions.
                        groups = new[] { "pnlFtpSettings", "pnlDbSettings" }.Select(p => Ui.Named<Control>(f, p).Controls[0].Text).ToArray();
                        login = Field(f, "Ftp login").Text;
                        // "restored" is the folder under server.Dir where the upload is checked
                        // below.
                        Field(f, "Target folder").Text = "restored";
                    })
                    .Next().Finish())
                {
                    FromShell(script);
                    Assert.Equal(new[] { "pageBackupRestore", "pageRestore", "pageFinish" }, script.Notes);
                    // Unlike the backup path, a successful restore is expected to show no message
                    // box at all.
                    Assert.Empty(script.Messages);
                }
                Assert.Equal(new[] { "FTP server settings", "Database settings" }, groups);
                Assert.Equal("fancy", login);
                // Every file of the backup's site (plus the change log the opened project keeps).
                string site = Path.Combine(server.Dir, "restored");
                // Each file entry under "bin/" loses that prefix, so "bin/index.html" becomes
                // "index.html". Entries ending in "/" are directory entries and are dropped, and
                // "data/log.xml" is added before sorting.
                Assert.Equal(Entries(backup).Where(e => e.StartsWith("bin/") && !e.EndsWith("/")).Select(e => e.Substring(4)).Concat(new[] { "data/log.xml" }).OrderBy(f => f), Site.Files(site));
                Assert.Equal(Site.Entry(backup, "bin/index.html"), File.ReadAllText(Path.Combine(site, "index.html")));
            }
        }

        [Fact]
        public void Next_RefusesAMissingProjectOrBackupFile_AndAnEmptyBackupName_StayingOnThePage()
        {
            string project = NewProject();
            string missing = Path.Combine(Projects, "missing.fcp");
            string backup = NewProject();
            string target = Path.Combine(Projects, "br-never-" + Guid.NewGuid().ToString("N") + ".fcp");
            // Trace of Notes: Next gives pageBackupRestore and Choose gives pageBackup. Each
            // refused Next notes pageBackup again, Back gives pageBackupRestore, Choose gives
            // pageRestore, and the refused Next after the delete notes pageRestore, for seven
            // entries.
            using (Answers script = new Answers().Next().Choose("Backup website")
                .Wizard(f => { Ui.Named<Control>(f, "btnEditPathToProject").Text = missing; Ui.Named<Control>(f, "btnEditPathToBackup").Text = target; }).Next().Message()
                .Wizard(f => { Ui.Named<Control>(f, "btnEditPathToProject").Text = project; Ui.Named<Control>(f, "btnEditPathToBackup").Text = ""; }).Next().Message()
                .Back().Choose("Install/Restore website").Browse("btnSelectBackupFile").Pick(Path.GetFileName(backup))
                .Wizard(f => File.Delete(backup)).Next().Message()
                .Cancel())
            {
                Open(script);
                Assert.Equal(new[] { "pageBackupRestore", "pageBackup", "pageBackup", "pageBackup", "pageBackupRestore", "pageRestore", "pageRestore" }, script.Notes);
                // The two file messages differ in wording and spacing, and each is matched exactly
                // as the wizard shows it.
                Assert.Equal(new[] { "File not exsits:" + missing, "Choose backup file name", "File not exists: " + backup }, script.Messages);
            }
            // Target was named only in the attempt whose project was missing, so a refused Next
            // there must not have written it.
            Assert.False(File.Exists(target));
        }

        [Fact]
        public void Back_ReturnsToThePagesTheWizardNames_AndCancelDoesNothing()
        {
            string project = NewProject();
            string target = Path.Combine(Projects, "br-never-" + Guid.NewGuid().ToString("N") + ".fcp");
            // Back from pageFinish lands on pageBackup in the first half and on pageRestore in the
            // second. The page is therefore chosen by the path taken, not by one fixed
            // predecessor; thirteen notes result in all.
            using (Answers script = new Answers().Next().Choose("Backup website").Back().Choose("Backup website")
                .Wizard(f => { Ui.Named<Control>(f, "btnEditPathToProject").Text = project; Ui.Named<Control>(f, "btnEditPathToBackup").Text = target; })
                .Next().Back().Back().Choose("Install/Restore website").Back().Choose("Install/Restore website")
                .Browse("btnSelectBackupFile").Pick(Path.GetFileName(project)).Next().Back().Next()
                .Cancel())
            {
                Open(script);
                Assert.Equal(new[] { "pageBackupRestore", "pageBackup", "pageBackupRestore", "pageBackup", "pageFinish", "pageBackup", "pageBackupRestore",
                    "pageRestore", "pageBackupRestore", "pageRestore", "pageFinish", "pageRestore", "pageFinish" }, script.Notes);
                Assert.Empty(script.Messages);
            }
            // Reaching pageFinish and then pressing Cancel must leave no backup at the target.
            Assert.False(File.Exists(target));
        }

        /// <summary>The text box of the class editor field with this caption.</summary>
        static Control Field(Form wizard, string caption)
        {
            return Ui.Named<Control>(Ui.Field(wizard, null, caption), "textValue");
        }
    }

    /// <summary>
    /// Steps on the wizard (its pages noted after each Next and Back) for Answers.
    /// </summary>
    static class WizardSteps
    {
        public static Answers Wizard(this Answers script, Action<Form> act)
        {
            // Then is given a predicate on the form's type name, so the action runs on the
            // wizard's MainView form.
            return script.Then(f => f.GetType().Name == "MainView", act);
        }

        /// <summary>
        /// The page is noted after the press, so a Next that the wizard refuses notes the same page
        /// again, as the third test expects.
        /// </summary>
        static Answers Go(this Answers script, string button) { return script.Wizard(f => { Press(f, button); script.Notes.Add(Page(f)); }); }
        public static Answers Next(this Answers script) { return script.Go("Next >"); }
        public static Answers Back(this Answers script) { return script.Go("< Back"); }
        /// <summary>
        /// Finish and Cancel add no note, since the stub's wizard closes its form on them.
        /// </summary>
        public static Answers Finish(this Answers script) { return script.Wizard(f => Press(f, "Finish")); }
        public static Answers Cancel(this Answers script) { return script.Wizard(f => Press(f, "Cancel")); }

        /// <summary>Chooses the action on the choice page and goes on.</summary>
        public static Answers Choose(this Answers script, string action)
        {
            // Single fails unless exactly one radio button has this text. The chained Next adds
            // the page it reaches to Notes, so each Choose counts as one note.
            return script.Wizard(f => Ui.All(f).OfType<RadioButton>().Single(r => r.Text == action).PerformClick()).Next();
        }

        /// <summary>Presses the "..." button of a path field; the dialog it opens is the next step.</summary>
        public static Answers Browse(this Answers script, string field)
        {
            // The field control must hold exactly one Button. Its click opens a dialog that the
            // following Pick step answers.
            return script.Wizard(f => Ui.All(Ui.Named<Control>(f, field)).OfType<Button>().Single().PerformClick());
        }

        static void Press(Form wizard, string button)
        {
            // Only the WizardControl's own child buttons are searched. On a completion page the
            // stub relabels Next as "Finish", so pressing "Next >" there finds no button and
            // Single throws.
            Ui.All(wizard).OfType<WizardControl>().Single().Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
        }

        static string Page(Form wizard)
        {
            // The stub's ShowPage leaves exactly one page visible, so Single gives the current
            // page's Name.
            return Ui.All(wizard).OfType<WizardControl>().Single().Pages.Single(p => p.Visible).Name;
        }
    }
}
