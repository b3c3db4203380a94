/*
 * Drives the media library plugin end to end on Windows Forms. Each test builds a project archive
 * with known media through Library.Project and opens the plugin, either from the shell's button or
 * straight into a panel. It then works the plugin's grids and buttons and checks what they list,
 * what sits in the assets folder, or what the saved archive holds. Library holds the shared steps:
 * Select and Listed read each grid's rows through their bound LibraryItem. Assets reads the
 * current project's asset folder on disk, so all three only make sense after the plugin has opened
 * a project.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Text;
using System.Drawing.Imaging;
using Ionic.Zip;
using AxWMPLib;
using ValroRo.BusinessObjects;
using ValroRo.BusinessObjects.MediaLibraryModel;
using ValroRo.PluginBase;
using ValroRo.Shell;
using ValroRo.UICore.ImagePreviewer;
using Xunit;

namespace MediaLibrary.Tests
{
    public class MediaLibraryTests
    {
        [Fact]
        public void ShellButton_OpensTheLibrary_EachKindOnItsTab_WithSizeUsedFlagAndThumbnails()
        {
            Ui.Run(() =>
            {
                // The archive has to exist before the button is pressed, because the project
                // choice answered below picks ml-shell.fcp by name.
                Library.Project("ml-shell");
                // the shell's plugin folder, fresh, holding this plugin only
                using (mainForm form = Ui.Shell(typeof(MainController).Assembly))
                {
                    // Single fails the test unless the shell shows exactly one button.
                    Button button = Ui.Buttons(form).Single();
                    Assert.Equal("Media library", button.Text);

                    using (Answers answers = new Answers().Pick("ml-shell.fcp"))
                    {
                        button.PerformClick();
                        // Left is expected to be 0 once the click returns, so the project choice
                        // must have come up and been answered during the click itself.
                        Assert.Equal(0, answers.Left);
                    }
                    // Opening leaves one view in the container; its type is checked by full name
                    // as a string rather than through typeof.
                    Control view = form.PluginContainer.Controls.Cast<Control>().Single();
                    Assert.Equal("MediaLibrary.MediaLibraryView2", view.GetType().FullName);

                    // Each kind of file lands only on its own grid; gridXML holds the template's
                    // panel files plus orphan[0].xml added by Library.Project.
                    Assert.Equal(new[] { "pic.png", "sample.jpg" }, Library.Listed(view, "gridImages"));
                    Assert.Equal(new[] { "tune.mp3" }, Library.Listed(view, "gridSounds"));
                    Assert.Equal(new[] { "clip.flv" }, Library.Listed(view, "gridVideos"));
                    Assert.Equal(new[] { "anim.swf" }, Library.Listed(view, "gridFlash"));
                    Assert.Equal(new[] { "gallery[0].xml", "news[0].xml", "news_blog[0].xml", "orphan[0].xml", "simple[0].xml", "simple_contactform[0].xml" }, Library.Listed(view, "gridXML"));

                    // Collects the bound LibraryItem of every row across all five grids, in Grids
                    // order, so the checks below can look across kinds.
                    LibraryItem[] items = Library.Grids.SelectMany(g => Ui.Find<DataGridView>(view, g).Rows.Cast<DataGridViewRow>().Select(r => (LibraryItem)r.DataBoundItem)).ToArray();
                    // Used follows references in the project: tune.mp3 is used through the
                    // playlist that Library.Project rewrites, while pic, clip, anim and orphan[0]
                    // are referred to nowhere.
                    Assert.Equal(new[] { "anim", "clip", "orphan[0]", "pic" }, items.Where(i => !i.Used).Select(i => i.Name).OrderBy(n => n));
                    // Size is a string holding the byte length of the file on disk; tune.mp3 was
                    // written with 8 bytes, so it should read "8".
                    Assert.Equal(new FileInfo(Path.Combine(Path.GetFullPath(ProjectManager.Project.PathToAssets), "tune.mp3")).Length.ToString(), items.Single(i => i.Name == "tune").Size);
                    ImageLibraryItem pic = items.OfType<ImageLibraryItem>().Single(i => i.Name == "pic");
                    // ImageSize gives the source image as width x height, 40x20 here, while the
                    // thumbnail is expected to be 64 pixels high although the picture is only 20
                    // high.
                    Assert.Equal("40x20", pic.ImageSize);
                    Assert.Equal(64, pic.Thumb.Height);
                    // the thumbnail is what the grid's picture column shows
                    DataGridView images = Ui.Find<DataGridView>(view, "gridImages");
                    // Assert.Same demands the very Image object the item holds, not an equal copy.
                    Assert.Same(pic.Thumb, images.Rows.Cast<DataGridViewRow>().Single(r => r.DataBoundItem == pic).Cells["imagesColumnThumb"].Value);

                    // The plugin is reached through the container's Tag; Close must return true
                    // and leave the container empty.
                    Assert.True(((IPlugin)form.PluginContainer.Tag).Close());
                    Assert.Empty(form.PluginContainer.Controls);
                }
            });
        }

        [Fact]
        public void CancellingTheProjectChoice_ClosesThePlugin()
        {
            Ui.Run(() =>
            {
                Panel container;
                using (Ui.Host(out container, 1000, 650))
                using (Answers answers = new Answers().Pick(null))
                {
                    MainController plugin = new MainController();
                    bool closed = false;
                    plugin.pluginClosing += delegate { closed = true; };
                    plugin.Open("", "serial", container);
                    Assert.Equal(0, answers.Left);
                    // Cancelling must raise pluginClosing during Open itself and leave nothing in
                    // the container.
                    Assert.True(closed);
                    Assert.Empty(container.Controls);
                }
            });
        }

        [Fact]
        public void AddedFilesAreListedWithAClashRenamed_DeletedOnesGo_AndSaveKeepsThat()
        {
            Ui.Run(() =>
            {
                // A fresh folder per run, named by a GUID, so files from earlier runs cannot get
                // in the way.
                string outside = Path.Combine(Path.GetTempPath(), "MediaLibraryTests", Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(outside);
                // Named sample.jpg to clash with the template's own sample.jpg; the content is PNG
                // bytes from Library.Png.
                File.WriteAllBytes(Path.Combine(outside, "sample.jpg"), Library.Png(10, 10));
                File.WriteAllBytes(Path.Combine(outside, "song.mp3"), new byte[] { 0xFF, 0xFB, 0x90, 0x64 });

                Panel container;
                using (Ui.Host(out container, 1000, 650))
                {
                    Control view = Library.Open(new MainController(), container, "ml-add");
                    using (Answers answers = new Answers().Files(Path.Combine(outside, "sample.jpg"), Path.Combine(outside, "song.mp3")))
                    {
                        Ui.Click(view, "btnAddNewItem");
                        Assert.Equal(0, answers.Left);
                    }
                    // The incoming sample.jpg clashes with the one already in the library, so one
                    // of the two is stored as sample[0].jpg, both on the grid and in the assets
                    // folder.
                    Assert.Equal(new[] { "pic.png", "sample.jpg", "sample[0].jpg" }, Library.Listed(view, "gridImages"));
                    Assert.Equal(new[] { "song.mp3", "tune.mp3" }, Library.Listed(view, "gridSounds"));
                    Assert.Contains("sample[0].jpg", Library.Assets);

                    // Two rows are selected at once to check that btnDelete removes every selected
                    // item, and removes its file from the assets folder straight away, not only at
                    // save.
                    Library.Select(view, "gridImages", "pic.png", "sample[0].jpg");
                    Ui.Click(view, "btnDelete");
                    Assert.Equal(new[] { "sample.jpg" }, Library.Listed(view, "gridImages"));
                    Assert.DoesNotContain("pic.png", Library.Assets);

                    Ui.Click(view, "btnSave");
                }
                // The saved archive must match the library as last shown: song.mp3 and the
                // remaining sample.jpg are in bin/assets, while the deleted sample[0].jpg and
                // pic.png are not.
                string[] entries = Site.Entries(Path.Combine(Site.Projects, "ml-add.fcp"));
                Assert.Contains("bin/assets/song.mp3", entries);
                Assert.Contains("bin/assets/sample.jpg", entries);
                Assert.DoesNotContain("bin/assets/sample[0].jpg", entries);
                Assert.DoesNotContain("bin/assets/pic.png", entries);
            });
        }

        [Fact]
        public void RemoveUnused_DeletesOnlyUnusedItems_AndWithNoneSaysSo()
        {
            Ui.Run(() =>
            {
                Panel container;
                using (Ui.Host(out container, 1000, 650))
                {
                    Control view = Library.Open(new MainController(), container, "ml-unused");
                    // One message answer per click: the first click deletes pic, clip, anim and
                    // orphan[0], and the second finds nothing left to remove.
                    using (Answers answers = new Answers().Message().Message())
                    {
                        Ui.Click(view, "btnRemoveUnused");
                        Ui.Click(view, "btnRemoveUnused");
                        Assert.Equal(new[] { "Unused items deleted.", "There are no unused items." }, answers.Messages);
                    }
                    Assert.Equal(new[] { "sample.jpg" }, Library.Listed(view, "gridImages"));
                    Assert.Equal(new[] { "tune.mp3" }, Library.Listed(view, "gridSounds"));
                    Assert.Empty(Library.Listed(view, "gridVideos"));
                    Assert.Empty(Library.Listed(view, "gridFlash"));
                    // Six panel files less orphan[0].xml leaves five.
                    Assert.Equal(5, Library.Listed(view, "gridXML").Length);
                    // Only the two used files stay in the assets folder.
                    Assert.Equal(new[] { "sample.jpg", "tune.mp3" }, Library.Assets);
                }
            });
        }

        [Fact]
        public void PlaysAndStopsASound_PlaysAVideo_OpensAnImage()
        {
            Ui.Run(() =>
            {
                Panel container;
                using (Ui.Host(out container, 1000, 650))
                {
                    Control view = Library.Open(new MainController(), container, "ml-play");
                    // The view hosts exactly one media player control, which plays the sounds.
                    AxWindowsMediaPlayer player = view.Controls.OfType<AxWindowsMediaPlayer>().Single();

                    Library.Select(view, "gridSounds", "tune.mp3");
                    Ui.Click(view, "btnPlayMp3");
                    // The status names the file and its size; tune.mp3 holds 8 bytes as written by
                    // Library.Project.
                    Assert.Equal("Playing: tune.mp3 (8 bytes)", player.status);
                    Ui.Click(view, "btnStopMp3");
                    Assert.Equal("Stopped", player.status);

                    string video = null;
                    Size picture = Size.Empty;
                    // Video and image open in their own windows; each handler records what its
                    // window shows and then closes it.
                    using (Answers answers = new Answers()
                        .On<Form>(f => { video = f.Controls.OfType<AxWindowsMediaPlayer>().Single().status; f.Close(); })
                        .On<ImagePreviewView>(f => { picture = Ui.Find<PictureBox>(f, "pictureImage").Image.Size; f.Close(); }))
                    {
                        Library.Select(view, "gridVideos", "clip.flv");
                        Ui.Click(view, "btnPlayVideo");
                        // clip.flv was written as a 9-character ASCII string, hence 9 bytes.
                        Assert.Equal("Playing: clip.flv (9 bytes)", video);

                        DataGridView images = Library.Select(view, "gridImages", "pic.png");
                        // Control.OnDoubleClick is protected, so reflection calls it to raise the
                        // grid's DoubleClick as a user's double-click would.
                        typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(images, new object[] { EventArgs.Empty });
                        // The preview shows the full 40x20 picture, not the 64-pixel-high
                        // thumbnail.
                        Assert.Equal(new Size(40, 20), picture);
                        Assert.Equal(0, answers.Left);
                    }
                }
            });
        }
    }

    /// <summary>
    /// Projects made from the blank template shipped with the business objects plus media made
    /// here, in the projects folder the plugin lists.
    /// </summary>
    static class Library
    {
        /// <summary>
        /// Order matters: Select uses a grid's index in this array as the tab index of
        /// xtraTabControl1, so the array must follow the tab order.
        /// </summary>
        public static readonly string[] Grids = { "gridImages", "gridSounds", "gridVideos", "gridFlash", "gridXML" };

        /// <summary>
        /// Encodes a solid SteelBlue bitmap of the given size as PNG bytes, so image files have
        /// real, readable dimensions.
        /// </summary>
        public static byte[] Png(int width, int height)
        {
            using (Bitmap bitmap = new Bitmap(width, height))
            using (MemoryStream stream = new MemoryStream())
            {
                using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(Color.SteelBlue);
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// name.fcp: the template (sample.jpg used by the gallery, five used panels) plus pic.png,
        /// tune.mp3 (in the playlist), clip.flv, anim.swf and an unused panel orphan[0].xml.
        /// </summary>
        public static string Project(string name)
        {
            // Returns what Site.Zip gives for the archive at Site.Projects/name.fcp; the callback
            // adds the test media to that archive.
            return Site.Zip(Path.Combine(Site.Projects, name + ".fcp"), zip =>
            {
                zip.AddEntry("bin/assets/pic.png", Png(40, 20));
                zip.AddEntry("bin/assets/tune.mp3", new byte[] { 0xFF, 0xFB, 0x90, 0x64, 0, 0, 0, 0 });
                zip.AddEntry("bin/assets/clip.flv", Encoding.ASCII.GetBytes("FLV\x01\x05\0\0\0\x09"));
                zip.AddEntry("bin/assets/anim.swf", Encoding.ASCII.GetBytes("FWS\x09\0\0\0\0"));
                zip.AddEntry("bin/data/panels/orphan[0].xml", "<?xml version=\"1.0\"?><data />");
                // UpdateEntry replaces playlist.xml, or adds it if absent, leaving tune.mp3 as the
                // one playlist item and so a used asset.
                zip.UpdateEntry("bin/data/playlist.xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<playlist autostart=\"0\" loop=\"0\"><items><item media=\"tune.mp3\" artist=\"A\" trackname=\"T\" len=\"\" /></items></playlist>");
            });
        }

        /// <summary>Makes name.fcp and opens the plugin on it as the shell does; returns the library view.</summary>
        public static Control Open(MainController plugin, Control container, string name)
        {
            Project(name);
            // The project choice raised by Open is answered with the new archive while the call
            // runs.
            new Answers().Pick(name + ".fcp").Do(() => plugin.Open("", "serial", container));
            // After a successful open, the library view is the container's only control.
            return container.Controls.Cast<Control>().Single();
        }

        /// <summary>Items listed in a grid, as "name.ext".</summary>
        public static string[] Listed(Control view, string grid)
        {
            // Sorted so that the assertions do not depend on row order.
            return Ui.Find<DataGridView>(view, grid).Rows.Cast<DataGridViewRow>()
                .Select(r => (LibraryItem)r.DataBoundItem).Select(i => i.Name + "." + i.Extension).OrderBy(n => n).ToArray();
        }

        /// <summary>Shows the grid's tab and selects the rows of the named items.</summary>
        public static DataGridView Select(Control view, string grid, params string[] names)
        {
            // The grid's tab is brought up first, as a user would have to do, before rows are
            // selected on it.
            Ui.Find<TabControl>(view, "xtraTabControl1").SelectedIndex = Array.IndexOf(Grids, grid);
            DataGridView rows = Ui.Find<DataGridView>(view, grid);
            rows.ClearSelection();
            foreach (DataGridViewRow row in rows.Rows)
            {
                LibraryItem item = (LibraryItem)row.DataBoundItem;
                // Every row's Selected is set, true only when its name.ext is among names; a name
                // that matches no row selects nothing and raises no error.
                row.Selected = names.Contains(item.Name + "." + item.Extension);
            }
            return rows;
        }

        public static string[] Assets
        {
            // File names in the current project's assets folder on disk, sorted; PathToAssets is
            // first made absolute against the current directory.
            get { return Directory.GetFiles(Path.GetFullPath(ProjectManager.Project.PathToAssets)).Select(Path.GetFileName).OrderBy(n => n).ToArray(); }
        }
    }
}
