/*
 * Tests the ManageProject plugin through its windows. Each test runs on Ui.Run's shared STA
 * thread, builds a project archive with Site.Zip, hosts the plugin in a shown window and opens it
 * through the chooser and the file dialog, which Answers steps handle in the order they appear.
 * Helpers find the editor's tabs and toolbar commands by name, type the Global site title and read
 * global.xml back from the saved archive. The project lives in SingletonManager, so each test
 * closes the plugin before its window is disposed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ManageProject.UI.Comments;
using ValroRo.BusinessObjects;
using ValroRo.PluginBase;
using ValroRo.Shell;
using ValroRo.UICore.OpenDialogVer2;
using Ionic.Zip;
using Xunit;

namespace ManageProject.Tests
{
    public class ManageProjectTests
    {
        /// <summary>
        /// Tab captions in display order with nothing unsaved. An edited tab's caption gets " *"
        /// appended, so comparing Captions to this array also checks that no mark is left.
        /// </summary>
        static readonly string[] Sections = { "Global", "Playlist", "Footer", "Pages", "Settings", "Developers" };

        /// <summary>The developers' .fla sources, added to the template.</summary>
        static void Fla(ZipFile zip)
        {
            // The entry contents are what the Developers test expects back after export: movie
            // "library" gives "library source".
            zip.AddEntry("fla/library.fla", "library source");
            zip.AddEntry("fla/preloader.fla", "preloader source");
        }

        /// <summary>A fresh project named name.fcp in the projects folder.</summary>
        static string Project(string name)
        {
            Directory.CreateDirectory(Site.Templates);
            // Fla is handed to Site.Zip, and the New test passes it when building its template
            // too, so both archives carry the same two .fla entries.
            return Site.Zip(Path.Combine(Site.Projects, name + ".fcp"), Fla);
        }

        /// <summary>The open project's temporary root.</summary>
        static string Root { get { return Site.Root(SingletonManager.Project); } }

        /// <summary>The plugin's chooser answered with Open or New, matched by name: the shell loads its own copy of the plugin.</summary>
        static Answers Chooser(bool open)
        {
            // The Answers returned already holds the chooser step, so callers chain the file
            // dialog steps after it in the order the windows open.
            return new Answers().Then(f => f.GetType().FullName == typeof(UI.Choice.ChoiceView).FullName, f => Ui.Find<Button>(f, open ? "openButton" : "newButton").PerformClick());
        }

        /// <summary>Opens a project as the shell does: the plugin's Open with the choice and the file answered.</summary>
        static ProjectEditorView Open(MainController plugin, Control container, string name)
        {
            // Do disposes the Answers once Open returns, then asserts that every step was used and
            // nothing unexpected showed, so a chooser or dialog that never appears fails here.
            Chooser(true).Pick(name + ".fcp").Do(() => plugin.Open("", "serial", container));
            return Editor(container);
        }

        static ProjectEditorView Editor(Control container)
        {
            // Null once the plugin has closed and removed its editor; SingleOrDefault throws if
            // two editors are ever present.
            return container.Controls.OfType<ProjectEditorView>().SingleOrDefault();
        }

        static string[] Captions(ProjectEditorView editor)
        {
            // Tab texts in order; after an edit of the site title the first one reads "Global *".
            return Ui.Find<TabControl>(editor, "tabs").TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();
        }

        static void Command(ProjectEditorView editor, string name)
        {
            // The string indexer looks the item up by its Name, so the items are named after their
            // visible labels, such as "Save as...". A missing name yields null and PerformClick
            // then throws.
            Ui.Find<ToolStrip>(editor, "commands").Items[name].PerformClick();
        }

        static IEnumerable<Control> All(Control root)
        {
            // Depth first, each control before its descendants, the same order as Ui.All.
            return root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>Types the site title in the Global tab.</summary>
        static void Edit(ProjectEditorView editor, string text)
        {
            // Looks only in the first tab page, Global, for the first control whose Text is "Site
            // title", then for that control's value box. The tests expect this change to mark the
            // tab "Global *".
            Control group = All(Ui.Find<TabControl>(editor, "tabs").TabPages[0]).First(c => c.Text == "Site title");
            Ui.Find<TextBox>(group, "textValue").Text = text;
        }

        static string SavedGlobal(string project)
        {
            // Reads the archive on disk, so it shows only what a save wrote, not the open
            // project's temporary copy.
            return Site.Entry(Path.Combine(Site.Projects, project + ".fcp"), "bin/data/global.xml");
        }

        /// <summary>
        /// Closes the plugin, discarding unsaved edits (the shared project also counts the edits
        /// an earlier test discarded: loading a project does not reset Project.Changed).
        /// </summary>
        static void Discard(MainController plugin)
        {
            // Disposed without Do's checks: when no save question shows, the unused "No" step does
            // not fail the test.
            using (new Answers().Message("No"))
            {
                Assert.True(plugin.Close());
            }
        }

        [Fact]
        public void Shell_LoadsInstalledPluginsInSortOrder_AndItsButtonOpensTheProject()
        {
            Ui.Run(() =>
            {
                Project("mp-shell");
                // Ui.Shell receives the plugin's assembly; the shell builds one button per
                // installed plugin.
                using (mainForm form = Ui.Shell(typeof(MainController).Assembly))
                {
                    Button[] buttons = Ui.Buttons(form);
                    int[] order = buttons.Select(b => ((IPlugin)b.Tag).SortOrder).ToArray();
                    // The SortOrder values must already be ascending: {1, 2, 5} passes, {2, 1, 5}
                    // fails.
                    Assert.Equal(order.OrderBy(o => o), order);
                    // One button for each DLL in the plugin folder.
                    Assert.Equal(buttons.Length, Directory.GetFiles(Ui.PluginFolder, "*.DLL").Length);
                    Button manage = buttons.Single(b => b.Text == "Manage project");

                    using (Answers answers = Chooser(true).Pick("mp-shell.fcp"))
                    {
                        manage.PerformClick();
                        // Checked while the Answers is still alive: the chooser and the file
                        // dialog must both have been answered before PerformClick returned.
                        Assert.Equal(0, answers.Left);
                    }
                    Control editor = form.PluginContainer.Controls.Cast<Control>().Single();
                    Assert.Equal("ManageProject.ProjectEditorView", editor.GetType().FullName);
                    Assert.Equal(Sections, Ui.Find<TabControl>(editor, "tabs").TabPages.Cast<TabPage>().Select(p => p.Text));
                    // The container's Tag holds the loaded plugin. No Answers is alive here, so an
                    // unexpected save question would be closed by the watchdog and make Ui.Run
                    // fail.
                    Assert.True(((IPlugin)form.PluginContainer.Tag).Close());
                }
            });
        }

        [Fact]
        public void Open_ShowsEverySection_AndCancelClosesThePlugin()
        {
            Ui.Run(() =>
            {
                Project("mp-open");
                Panel container;
                using (Ui.Host(out container))
                {
                    MainController plugin = new MainController();
                    int closings = 0;
                    plugin.pluginClosing += delegate { closings++; };

                    ProjectEditorView editor = Open(plugin, container, "mp-open");
                    Assert.Equal(Sections, Captions(editor));
                    foreach (TabPage tab in Ui.Find<TabControl>(editor, "tabs").TabPages)
                    {
                        // Each section tab holds exactly one control.
                        Assert.Single(tab.Controls);
                    }
                    // The browser group's caption is the project name without its .fcp extension.
                    Assert.Equal("mp-open", Ui.Find<GroupBox>(editor, "browserContainer").Text);
                    Discard(plugin);
                    Assert.Null(Editor(container));

                    // Closing the chooser, then cancelling the file dialog: each closes the plugin.
                    using (new Answers().On<UI.Choice.ChoiceView>(f => f.Close()))
                    {
                        // Closing the chooser itself, with neither Open nor New pressed.
                        plugin.Open("", "serial", container);
                    }
                    using (Chooser(true).Pick(null))
                    {
                        // Pick with no file and no name presses the dialog's Cancel button.
                        plugin.Open("", "serial", container);
                    }
                    // Only the two aborted opens are counted; the earlier Discard's Close is
                    // expected not to raise pluginClosing.
                    Assert.Equal(2, closings);
                    Assert.Null(Editor(container));
                }
            });
        }

        [Fact]
        public void New_CreatesTheProjectFromTheTemplate_AskingBeforeOverwriting()
        {
            Ui.Run(() =>
            {
                string template = Site.Zip(Path.Combine(Site.Templates, "mptest.ftp"), Fla);
                Project("mp-existing");
                string created = Path.Combine(Site.Projects, "mp-new.fcp");
                File.Delete(created);
                Panel container;
                using (Ui.Host(out container))
                {
                    MainController plugin = new MainController();
                    // New picks the template and types the existing name, answers "No" to the
                    // overwrite question, and the dialog shown again gets "mp-new" typed. That is
                    // two Pick steps and one message box, in this order.
                    using (Answers answers = Chooser(false).Pick("mptest.ftp", "mp-existing").Message("No").Pick(null, "mp-new"))
                    {
                        plugin.Open("", "serial", container);
                        // The text is compared exactly as the plugin spells it.
                        Assert.Equal("File exists. Overrite?", answers.Messages.Single());
                    }

                    // The new project is a byte-for-byte copy of the template.
                    Assert.Equal(File.ReadAllBytes(template), File.ReadAllBytes(created));
                    Assert.Equal("mp-new", Ui.Find<GroupBox>(Editor(container), "browserContainer").Text);
                    Assert.Equal("My site", SingletonManager.Project.global.sitename.value);
                    Discard(plugin);
                }
                File.Delete(template);
            });
        }

        [Fact]
        public void EditMarksTheTab_SaveWritesAndClearsTheMarks_SaveAsWritesANewFile()
        {
            Ui.Run(() =>
            {
                Project("mp-save");
                string copy = Path.Combine(Site.Projects, "mp-save-copy.fcp");
                File.Delete(copy);
                Panel container;
                using (Ui.Host(out container))
                {
                    MainController plugin = new MainController();
                    ProjectEditorView editor = Open(plugin, container, "mp-save");

                    // Edit only marks the tab; nothing reaches the archive until Save.
                    Edit(editor, "Edited site");
                    Assert.Equal("Global *", Captions(editor)[0]);
                    Command(editor, "Save");
                    Assert.Equal(Sections, Captions(editor));
                    // Save wrote the new title into the archive and cleared the mark.
                    Assert.Contains("Edited site", SavedGlobal("mp-save"));
                    // the preview's snapshot is stored before the save
                    Assert.NotNull(Site.Entry(Path.Combine(Site.Projects, "mp-save.fcp"), "preview.png"));

                    Edit(editor, "Saved as");
                    // Save as asks for a name through the fancy dialog; only the name is typed.
                    using (Answers answers = new Answers().Pick(null, "mp-save-copy"))
                    {
                        Command(editor, "Save as...");
                        Assert.Equal(0, answers.Left);
                    }
                    Assert.Contains("Saved as", Site.Entry(copy, "bin/data/global.xml"));
                    // Save as writes the new file only; the original archive keeps the first
                    // save's title.
                    Assert.Contains("Edited site", SavedGlobal("mp-save"));
                    Assert.Equal(Sections, Captions(editor));
                    Discard(plugin);
                }
            });
        }

        [Fact]
        public void AFailedSave_ReturnsFalse_KeepsTheMarks_AndALaterSaveWrites()
        {
            Ui.Run(() =>
            {
                Project("mp-savefail");
                string good = Path.Combine(Site.Projects, "mp-savefail-ok.fcp");
                File.Delete(good);
                Panel container;
                using (Ui.Host(out container))
                {
                    MainController plugin = new MainController();
                    ProjectEditorView editor = Open(plugin, container, "mp-savefail");

                    Edit(editor, "Unsaved");
                    // A folder that does not exist makes the save fail. Do also asserts that
                    // Unexpected stays empty, so the failure must show no window of its own.
                    new Answers().Pick(null, "nosuchfolder/x").Do(() => Command(editor, "Save as..."));
                    Assert.Equal("Global *", Captions(editor)[0]);
                    // The failed save leaves both the tab mark and Project.Changed set.
                    Assert.True(SingletonManager.Project.Changed);

                    new Answers().Pick(null, "mp-savefail-ok").Do(() => Command(editor, "Save as..."));
                    Assert.Contains("Unsaved", Site.Entry(good, "bin/data/global.xml"));
                    Assert.Equal(Sections, Captions(editor));
                    // The successful Save as clears Changed as well as the marks.
                    Assert.False(SingletonManager.Project.Changed);
                    Discard(plugin);
                }
            });
        }

        [Fact]
        public void Refresh_WritesTheEditedXml_AndSendsThePreviewToIndex()
        {
            Ui.Run(() =>
            {
                Project("mp-refresh");
                Panel container;
                using (Ui.Host(out container))
                {
                    MainController plugin = new MainController();
                    ProjectEditorView editor = Open(plugin, container, "mp-refresh");
                    // Right after opening, the preview points at the project's index page.
                    Assert.Equal(SingletonManager.Project.PathToIndexHTML, editor.BrowserURL);

                    Edit(editor, "Refreshed");
                    // Blanked so that the later check proves Refresh set the address back.
                    editor.BrowserURL = "about:blank";
                    Command(editor, "Refresh preview");

                    // Refresh writes the edited XML into the open project's temporary root, not
                    // into the archive.
                    Assert.Contains("Refreshed", File.ReadAllText(Path.Combine(Root, "bin", "data", "global.xml")));
                    Assert.Equal(SingletonManager.Project.PathToIndexHTML, editor.BrowserURL);
                    Assert.Equal(Sections, Captions(editor));
                    Discard(plugin);
                }
            });
        }

        [Fact]
        public void Upload_SendsChangedFiles_FullUploadSendsAll_NothingChangedIsTold()
        {
            Ui.Run(() =>
            {
                Project("mp-upload");
                Panel container;
                using (FtpServer ftp = new FtpServer())
                using (Ui.Host(out container))
                {
                    MainController plugin = new MainController();
                    ProjectEditorView editor = Open(plugin, container, "mp-upload");
                    // After this call the FTP test server is used by the project opened above.
                    ftp.Use(SingletonManager.Project);

                    using (Answers answers = new Answers().Message("OK"))
                    {
                        // Uploading right after opening finds nothing to send.
                        Command(editor, "Upload changes");
                        Assert.Equal("No files were modified. Can't sync the template.", answers.Messages.Single());
                    }

                    Edit(editor, "Uploaded");
                    // The edit reaches the temporary root only on Refresh, which gives the upload
                    // a changed file.
                    Command(editor, "Refresh preview");
                    using (Answers answers = new Answers().Message("OK"))
                    {
                        Command(editor, "Upload changes");
                        Assert.Equal("Upload complete.", answers.Messages.Single());
                        Assert.Empty(answers.Unexpected);
                    }
                    // On the server the files sit without the "bin" prefix: bin/data/global.xml
                    // lands at data/global.xml.
                    Assert.Contains("Uploaded", File.ReadAllText(Path.Combine(ftp.Dir, "data", "global.xml")));
                    // An unchanged asset is not sent by "Upload changes".
                    Assert.False(File.Exists(Path.Combine(ftp.Dir, "assets", "sample.jpg")));

                    using (Answers answers = new Answers().Message("OK"))
                    {
                        Command(editor, "Full upload");
                        Assert.Equal("Upload complete.", answers.Messages.Single());
                    }
                    // "Full upload" sends every file, including the unchanged asset and
                    // index.html.
                    Assert.True(File.Exists(Path.Combine(ftp.Dir, "assets", "sample.jpg")));
                    Assert.True(File.Exists(Path.Combine(ftp.Dir, "index.html")));
                    Discard(plugin);
                }
            });
        }

        [Fact]
        public void NewComments_AreListed_AndAnAcceptedOneLandsInTheLocalBlog()
        {
            Ui.Run(() =>
            {
                Project("mp-comments");
                Panel container;
                using (FtpServer ftp = new FtpServer())
                using (Ui.Host(out container))
                {
                    MainController plugin = new MainController();
                    ProjectEditorView editor = Open(plugin, container, "mp-comments");
                    ftp.Use(SingletonManager.Project);

                    // nothing on the server yet
                    using (Answers answers = new Answers().Message("OK"))
                    {
                        Command(editor, "New comments");
                        Assert.Equal("No new comments.", answers.Messages.Single());
                    }

                    // The template's blog panel is the base of the server copy; one unaccepted
                    // comment is inserted just before its closing comments tag.
                    string blog = File.ReadAllText(Path.Combine(Site.TemplateFolder, "bin", "data", "panels", "news_blog[0].xml"));
                    Directory.CreateDirectory(Path.Combine(ftp.Dir, "data", "panels"));
                    File.WriteAllText(Path.Combine(ftp.Dir, "data", "panels", "news_blog[0].xml"), blog.Replace("</comments>",
                        "<comment accept=\"0\" date=\"2026-02-01T10:00:00\" author=\"Alice\" email=\"\" website=\"\"><commentbody><![CDATA[Great blog]]></commentbody></comment></comments>"));

                    string[] listed = null;
                    using (new Answers().On<NewCommentsView>(f =>
                    {
                        CheckedListBox list = Ui.Find<CheckedListBox>(f, "comments");
                        // The items are read inside the step, while the window is still open.
                        listed = list.Items.Cast<object>().Select(i => i.ToString()).ToArray();
                        list.SetItemChecked(0, true);
                        Ui.Find<Button>(f, "accept").PerformClick();
                    }))
                    {
                        Command(editor, "New comments");
                    }

                    Assert.Single(listed);
                    // Each item starts with the author and ends with the comment body.
                    Assert.StartsWith("Alice, ", listed[0]);
                    Assert.EndsWith(": Great blog", listed[0]);
                    string local = File.ReadAllText(Path.Combine(Root, "bin", "data", "panels", "news_blog[0].xml"));
                    // The local blog now holds the comment marked accept="1"; the pattern also
                    // needs accept to come before author in that element.
                    Assert.Matches("accept=\"1\"[^>]*author=\"Alice\"", local);
                    Discard(plugin);
                }
            });
        }

        [Fact]
        public void Developers_ExportTheFlaSources_AndAReplacedSwfIsSavedOnClose()
        {
            Ui.Run(() =>
            {
                Project("mp-dev");
                // A fresh folder for each run, so earlier exports do not interfere.
                string dir = Path.Combine(Path.GetTempPath(), "ManageProjectDev", Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(dir);
                Panel container;
                using (Ui.Host(out container))
                {
                    MainController plugin = new MainController();
                    ProjectEditorView editor = Open(plugin, container, "mp-dev");
                    // Index 5 is the "Developers" tab in Sections.
                    Ui.Find<TabControl>(editor, "tabs").SelectedIndex = 5;

                    foreach (string movie in new[] { "library", "preloader" })
                    {
                        string fla = Path.Combine(dir, movie + ".fla");
                        string swf = Path.Combine(dir, movie + ".swf");
                        File.WriteAllText(swf, "new " + movie);
                        // The two file dialogs open in click order: the export's dialog gets the
                        // .fla path and the replace's dialog gets the .swf path.
                        using (new Answers().Files(fla).Files(swf))
                        {
                            Ui.Find<Button>(editor, "Export " + movie + " (.fla)").PerformClick();
                            Ui.Find<Button>(editor, "Replace " + movie + " (.swf)").PerformClick();
                        }
                        // The export wrote the archive's .fla entry as it was.
                        Assert.Equal(movie + " source", File.ReadAllText(fla));
                        // The chosen .swf is copied into the temporary root's bin/lib folder at
                        // once.
                        Assert.Equal("new " + movie, File.ReadAllText(Path.Combine(Root, "bin", "lib", movie + ".swf")));
                    }
                    Assert.Equal("Developers *", Captions(editor)[5]);
                    using (Answers answers = new Answers().Message("Yes"))
                    {
                        Assert.True(plugin.Close());
                        // Closing with replaced movies asks this question, and the "Yes" answer
                        // saves.
                        Assert.Equal("Project files was changed. Save all changes?", answers.Messages.Single());
                    }
                    // The replaced library movie is now inside the saved archive.
                    Assert.Equal("new library", Site.Entry(Path.Combine(Site.Projects, "mp-dev.fcp"), "bin/lib/library.swf"));
                }
            });
        }

        [Fact]
        public void ClosingWithUnsavedChanges_YesSaves_NoDiscards_CancelKeepsThePluginOpen()
        {
            Ui.Run(() =>
            {
                Project("mp-close");
                Panel container;
                using (Ui.Host(out container))
                {
                    MainController plugin = new MainController();
                    Edit(Open(plugin, container, "mp-close"), "Discarded");

                    // Cancel keeps the plugin open: Close returns false and the editor stays in
                    // the container.
                    using (Answers answers = new Answers().Message("Cancel"))
                    {
                        Assert.False(plugin.Close());
                        Assert.Equal("Project files was changed. Save all changes?", answers.Messages.Single());
                    }
                    Assert.NotNull(Editor(container));

                    Discard(plugin);
                    Assert.Null(Editor(container));
                    // "No" discarded the edit: the archive has no trace of it.
                    Assert.DoesNotContain("Discarded", SavedGlobal("mp-close"));

                    // Reopening the same project starts a second edit, which "Yes" then saves on
                    // Close.
                    Edit(Open(plugin, container, "mp-close"), "Kept");
                    using (new Answers().Message("Yes"))
                    {
                        Assert.True(plugin.Close());
                    }
                    Assert.Contains("Kept", SavedGlobal("mp-close"));
                    Assert.Null(Editor(container));
                }
            });
        }
    }
}
