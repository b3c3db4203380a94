/*
 * Drives the project editor's class editors through their Windows Forms controls and checks what
 * reaches the model and the saved zip. The constructor opens a fresh template zip in
 * SingletonManager.Project. Edit shows a ClassEditor for one object in a shared host form and
 * records each PropertyChanged name in changes. Saved saves the whole project and reads one data
 * entry back. Fields are found with the Ui helpers by group and caption, and modal windows,
 * message boxes and file dialogs are answered through Answers. Dispose only closes the host form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ManageProject;
using ManageProject.Editors;
using ManageProject.Editors.HTMLEditor;
using ManageProject.Editors.MediaLibrary;
using ManageProject.Editors.ModalEditor;
using ManageProject.Editors.UI;
using ManageProject.Editors.UI.LinkToXMLEditor.XMLReferenceEditor;
using ManageProject.Editors.UI.ListEditor;
using ValroRo.BusinessObjects;
using ValroRo.Mediators;
using ValroRo.SiteModel;
using ValroRo.SiteModel.Attributes;
using ValroRo.SiteModel.content.gallery2.xml;
using ValroRo.SiteModel.content.news.xml;
using ValroRo.SiteModel.pages.xml;
using ValroRo.SiteModel.playlist.xml;
using ValroRo.UICore.FileNameEditorView;
using Xunit;

namespace ClassEditorTests
{
    /// <summary>
    /// Class editors on a freshly opened copy of the blank template, built and used the way the
    /// project editor does.
    /// </summary>
    public class ClassEditorTests : IDisposable
    {
        /// <summary>
        /// One form hosts each editor in turn; Edit clears it before adding the next view.
        /// </summary>
        private readonly Form host = new Form { Width = 480, Height = 600 };
        /// <summary>
        /// xUnit builds a new instance of this class for each test, so each test opens its own new
        /// zip into the singleton project.
        /// </summary>
        private readonly IProject project = SingletonManager.Project;
        private readonly string folder = Site.NewFolder();
        private readonly string projectFile;
        /// <summary>
        /// Property names changed on every object passed to Edit, in order. The counts checked
        /// later add up over all objects edited in one test.
        /// </summary>
        private readonly List<string> changes = new List<string>();

        public ClassEditorTests()
        {
            projectFile = Site.Zip(Path.Combine(folder, "site.fcp"));
            Assert.True(ProjectManipulateMediator.OpenProject(project, projectFile));
        }

        public void Dispose()
        {
            host.Dispose();
        }

        /// <summary>A class editor on the object, shown as the project editor shows it.</summary>
        private Control Edit(BaseXMLClass obj)
        {
            // Each call adds a new handler, so editing the same object twice would record its
            // changes twice.
            obj.PropertyChanged += (sender, e) => changes.Add(e.PropertyName);
            IClassEditor editor = new ClassEditor(obj);
            editor.Dock = DockStyle.Fill;
            // Only the latest editor stays in the host. Clear removes the earlier views without
            // disposing them.
            host.Controls.Clear();
            host.Controls.Add(editor.View);
            host.Show();
            return editor.View;
        }

        /// <summary>
        /// Saves the whole project first, so the entry read back holds every pending edit, not just
        /// those of the named file.
        /// </summary>
        private string Saved(string entry)
        {
            Assert.True(ProjectManipulateMediator.SaveProject(project));
            return Site.Entry(projectFile, "bin/data/" + entry);
        }

        private BaseXMLClass Panel(PanelType type, string file)
        {
            return project.LoadPanelContent(type, file);
        }

        private static string Pictures
        {
            // The template's own sample.jpg, lying outside the project, serves as a picture to
            // pick and upload.
            get { return Path.Combine(Site.TemplateFolder, "bin", "assets", "sample.jpg"); }
        }

        [Fact]
        public void EveryKindOfFieldGetsItsEditor()
        {
            gallery gallery = (gallery)Panel(PanelType.gallery, "gallery[0].xml");
            news news = (news)Panel(PanelType.news, "news[0].xml");
            panel panel = (panel)((subpage)((page)project.pages.Pages[0]).SubPages[0]).Panels[0];
            BaseXMLClass[] objects = { project.@global, project.playlist, project.settings, project.footer, (BaseXMLClass)((category)gallery.Categoryes[0]).Elements[0], (BaseXMLClass)news.News[0], panel };

            // Collects the type name of every control under each editor. The Subset check only
            // needs each wanted type to appear somewhere across the seven objects.
            HashSet<string> editors = new HashSet<string>(objects.SelectMany(o => Ui.All(Edit(o))).Select(c => c.GetType().Name));

            Assert.Subset(editors, new HashSet<string> {
                "GroupControl", "textEditorView", "PasswordEditorView", "filePathEditorView", "comboEditorView",
                "htmlEditorView", "listEditorView", "intEditorView", "boolEditorView", "priceEditorView",
                "LinkToXMLEditorView", "colorEditorView", "dateEditorView", "referenceEditorView" });
        }

        [Fact]
        public void EachKindOfEditReachesTheModelAndTheSavedProject()
        {
            Control global = Edit(project.@global);
            Ui.Named<CheckBox>(Ui.Field(global, "Background settings", "Enable"), "checkValue").Checked = false;
            Ui.Named<ComboBox>(Ui.Field(global, "Background settings", "Horizontal alignement"), "comboValue").SelectedIndex = 1;
            // The hex box takes the colour as typed, and the saved attribute keeps the same letter
            // case.
            Ui.Named<TextBox>(Ui.Field(global, "Background settings", "Color"), "textHex").Text = "#12AB56";
            Ui.Named<TextBox>(Ui.Field(global, "Site title", "Value"), "textValue").Text = "New title";
            Control settings = Edit(project.settings);
            Ui.Named<TextBox>(Ui.Field(settings, null, "Ftp password"), "textValue").Text = "secret";
            Ui.Named<NumericUpDown>(Ui.Field(settings, null, "FTP Port"), "numericValue").Value = 2121;
            // HTML: asset images are edited by absolute path; a picture from outside is copied in.
            string image = Path.Combine(folder, "picture.png");
            using (Bitmap bitmap = new Bitmap(40, 30)) bitmap.Save(image, ImageFormat.Png);
            // This is set on the model before Edit attaches its handler, so it is not counted in
            // changes.
            project.footer.strFooterInfo = "<img src=\"assets/sample.jpg\">";
            Control footer = Edit(project.footer);
            // The modal HTML editor gets a paragraph and an image given by the outside file's
            // absolute path appended, and is closed with OK.
            new Answers().On<ModalHTMLEditorView>(v => v.DocumentText += "<p>Bye</p><img src=\"" + image + "\">", "OK")
                .Do(() => Ui.Click(Ui.Field(footer, null, "Footer content"), "Edit"));

            // Seven changes: four global fields, two settings fields and the footer content.
            Assert.Equal(7, changes.Count);
            Assert.True(project.Changed);
            // One save writes every data file, so settings.xml is read straight from the zip
            // without saving again.
            string globalXml = Saved("global.xml"), settingsXml = Site.Entry(projectFile, "bin/data/settings.xml");
            Assert.Contains("<bg enable=\"0\" align_x=\"center\"", globalXml);
            Assert.Contains("color=\"#12AB56\"", globalXml);
            Assert.Contains("<title enable=\"1\" value=\"New title\"", globalXml);
            Assert.Contains("ftpPass=\"secret\"", settingsXml);
            Assert.Contains("ftpPort=\"2121\"", settingsXml);
            string footerXml = Site.Entry(projectFile, "bin/data/footer.xml");
            // The asset's relative path stays as it was, while the outside picture is copied in
            // and referenced as assets/picture.png. No indexed sample[0].jpg is made for the asset
            // that was already in place.
            Assert.Contains("src=\"assets/sample.jpg\"", footerXml);
            Assert.Contains("<p>Bye</p>", footerXml);
            Assert.Contains("src=\"assets/picture.png\"", footerXml);
            Assert.True(project.AssetsExist("picture.png") && !project.AssetsExist("sample[0].jpg"));

            // Panel content fields: a date, a page reference picked from the project, a price.
            news news = (news)Panel(PanelType.news, "news[0].xml");
            Control item = Edit((BaseXMLClass)news.News[0]);
            Ui.Named<DateTimePicker>(Ui.Field(item, null, "Publish date"), "dateValue").Value = new DateTime(2027, 3, 4, 5, 6, 0);
            // Choosing the fourth entry in the page list sets the manual reference checked below.
            new Answers().On<ChooseItemView>(v => Ui.Named<ListBox>(v, "listItems").SelectedIndex = 3, "OK")
                .Do(() => Ui.Click(Ui.Field(item, null, "Page URL"), "..."));
            gallery gallery = (gallery)Panel(PanelType.gallery, "gallery[0].xml");
            Control picture = Edit((BaseXMLClass)((category)gallery.Categoryes[0]).Elements[0]);
            Ui.Named<TextBox>(Ui.Field(picture, null, "Price"), "textValue").Text = "12.50";
            // Panel content lives in its own files. SavePanelContent writes them under the
            // temporary root, which is where they are read from, not from the project zip.
            project.SavePanelContent(news, "news[0].xml");
            project.SavePanelContent(gallery, "gallery[0].xml");

            string newsXml = File.ReadAllText(Path.Combine(Site.Root((Project)project), "bin", "data", "panels", "news[0].xml"));
            // The picked date is written as year-month-day, then T, then the time to seconds.
            Assert.Contains("date=\"2027-03-04T05:06:00\"", newsXml);
            Assert.Contains("manualreference=\"/news/news\"", newsXml);
            Assert.Contains("price=\"12.50\"", File.ReadAllText(Path.Combine(Site.Root((Project)project), "bin", "data", "panels", "gallery[0].xml")));
        }

        [Fact]
        public void AMediaPathFromOutsideIsCopiedInAndAClashProposesAnIndexedName()
        {
            string outside = Path.Combine(folder, "sample.jpg");
            // A copy of the template picture outside the project, with the same name as the asset
            // already there.
            File.Copy(Pictures, outside);
            Control image = Ui.Field(Edit(project.@global), "Background settings", "Image");
            string proposed = null;

            // The file dialog returns the outside picture, the message box is answered No, and the
            // name dialog's proposal is captured before OK.
            new Answers().Files(outside).Message("No").On<FileNameEditorView>(v => proposed = v.NewFileName, "OK")
                .Do(() => Ui.Click(image, "..."));

            // The clash with the existing sample.jpg gives the indexed name sample[0].jpg, which
            // becomes the field value and the copied asset.
            Assert.Equal("sample[0].jpg", proposed);
            Assert.Equal("sample[0].jpg", project.@global.bg.value);
            Assert.True(project.AssetsExist("sample[0].jpg"));
            Assert.Contains("value=\"sample[0].jpg\"", Saved("global.xml"));
        }

        [Fact]
        public void AnAssetPickedFromTheAssetsFolderIsUsedAsItIs()
        {
            string asset = Path.GetFullPath(Path.Combine(project.PathToAssets, "sample.jpg"));
            byte[] bytes = File.ReadAllBytes(asset);
            Control image = Ui.Field(Edit(project.@global), "Background settings", "Image");

            // Picking from the assets folder sets the bare name and copies nothing: the file's
            // bytes are unchanged and no indexed copy appears.
            new Answers().Files("sample.jpg").Do(() => Ui.Click(image, "Assets"));

            Assert.Equal("sample.jpg", project.@global.bg.value);
            Assert.Equal(bytes, File.ReadAllBytes(asset));
            Assert.False(project.AssetsExist("sample[0].jpg"));
        }

        [Fact]
        public void AListGainsEditsReordersPastesAndUploadsItems()
        {
            Control songs = Ui.Field(Edit(project.playlist), null, "List");
            ListView rows = Ui.Named<ListView>(songs, "listItems");
            // Two songs are added, each through a modal editor whose Artist field is filled before
            // OK.
            foreach (string artist in new[] { "First", "Second" })
                new Answers().On<ModalEditorView>(v => Ui.Named<TextBox>(Ui.Field(v, null, "Artist"), "textValue").Text = artist, "OK")
                    .Do(() => Ui.Click(songs, "Add"));
            rows.Items[0].Selected = true;
            new Answers().On<ModalEditorView>(v => Ui.Named<TextBox>(Ui.Field(v, null, "Title"), "textValue").Text = "Song", "OK")
                .Do(() => Ui.Click(songs, "Edit"));
            // Down moves the selected first row below the second. Copy and Paste then add a copy
            // of that song at the end, which gives Second, First, First.
            Ui.Click(songs, "Down");
            Ui.Click(songs, "Copy");
            Ui.Click(songs, "Paste");

            Assert.Equal(new[] { "Second", "First", "First" }, project.playlist.Songs.Cast<song>().Select(s => s.artist));
            // The pasted song is a separate object, not a second reference to the copied one.
            Assert.NotSame(project.playlist.Songs[1], project.playlist.Songs[2]);
            Assert.Equal(3, rows.Items.Count);
            // Five property changes reach the playlist over these list steps.
            Assert.Equal(5, changes.Count);
            // len stays empty because no step set it.
            Assert.Contains("<item artist=\"First\" trackname=\"Song\" len=\"\" />", Saved("playlist.xml"));

            gallery gallery = (gallery)Panel(PanelType.gallery, "gallery[0].xml");
            category_image category = (category_image)gallery.Categoryes[0];
            Control elements = Ui.Field(Edit(category), null, "Element list");
            string other = Path.Combine(folder, "other.png");
            using (Bitmap bitmap = new Bitmap(40, 30)) bitmap.Save(other, ImageFormat.Png);
            // The file dialog, opened in the pictures' folder, lists the lower-case other.png.
            new Answers().On<MuliuploadView>(v =>
            {
                // Thumbnails are asked for before the files are added, which yields
                // other_thumb.png below.
                Ui.Named<CheckBox>(v, "checkThumb").Checked = true;
                Ui.Click(v, "Add files...");
            }, "OK").Files(folder).Then(f => Assert.Contains("other.png", Ui.All(f).OfType<ListView>().First().Items.Cast<ListViewItem>().Select(i => i.Text)))
                .Files(Pictures, other).Do(() => Ui.Click(elements, "Upload"));

            // The template picture clashes with the existing sample.jpg and is stored as
            // sample[0].jpg; other.png keeps its name.
            Assert.Equal(new[] { "sample.jpg", "sample[0].jpg", "other.png" }, category.Elements.Cast<gallery_item_simple_image>().Select(i => i.media));
            Assert.Equal("other_thumb.png", ((gallery_item_simple_image)category.Elements[2]).thumb);
            Assert.True(project.AssetsExist("other.png") && project.AssetsExist("other_thumb.png"));
        }

        [Fact]
        public void TheLinkToXmlEditorCreatesAndEditsAPanelsContentFile()
        {
            panel panel = (panel)((subpage)((page)project.pages.Pages[0]).SubPages[0]).Panels[0];
            Control editor = Edit(panel);
            ComboBox type = Ui.Named<ComboBox>(Ui.Field(editor, null, "Type"), "comboValue");
            // News block is chosen by its caption. panel.value stays empty until content is made
            // for it.
            type.SelectedIndex = type.FindStringExact("News block");
            Assert.Equal("", panel.value);

            // No content file exists yet, so a question comes first and is answered Yes. The modal
            // editor then edits the new news file, choosing the second text block position.
            new Answers().Message("Yes").On<ModalEditorView>(v => Ui.Named<ComboBox>(Ui.Field(v, null, "Textblock position"), "comboValue").SelectedIndex = 1, "OK")
                .Do(() => Ui.Click(Ui.Field(editor, null, "XML Content"), "Edit content"));

            string created = panel.value;
            Assert.NotEqual("", created);
            // The position chosen in the modal editor was saved into the newly created file.
            Assert.NotEqual("top", ((news)Panel(PanelType.news, created)).textblock.position.ToString());
            // The reference editor then points the panel at the existing news[0].xml instead of
            // the new file.
            new Answers().On<XMLReferenceEditorView>(v => Ui.All(v).OfType<ListBox>().First().SelectedItem = "news[0].xml", "Ok")
                .Do(() => Ui.Click(Ui.Field(editor, null, "XML Content"), "Add reference"));
            Assert.Equal("news[0].xml", panel.value);
            project.pages.ListChanged();
            Assert.Contains("type=\"news\" value=\"news[0].xml\"", Saved("pages.xml"));
        }

        /// <summary>Fields kept as text, none of them set yet.</summary>
        [FCTypeAttributes(AttributeType.FC_Subclass, "Unset")]
        public class Unset : BaseXMLClass
        {
            /// <summary>
            /// All three properties are strings that nothing sets, so each starts null.
            /// </summary>
            [FCTypeAttributes(AttributeType.FC_Int, "Count")]
            public string count { get; set; }
            [FCTypeAttributes(AttributeType.FC_LinkToXMLFile, "Content")]
            public string content { get; set; }
            [FCTypeAttributes(AttributeType.FC_Datetime, "Date")]
            public string date { get; set; }
        }

        [Fact]
        public void FieldsWithNoValueYetShowZeroNoFileAndToday()
        {
            Control editor = null;
            new Answers().Do(() => editor = Edit(new Unset()));

            // An unset int shows 0, an unset file link shows an empty file name, and an unset date
            // shows today.
            Assert.Equal(0, Ui.Named<NumericUpDown>(Ui.Field(editor, null, "Count"), "numericValue").Value);
            Assert.Equal("", Ui.Named<Label>(Ui.Field(editor, null, "Content"), "lblFileName").Text);
            Assert.Equal(DateTime.Today, Ui.Named<DateTimePicker>(Ui.Field(editor, null, "Date"), "dateValue").Value.Date);
        }

        [Fact]
        public void TheMediaPickerListsOnlyTheWantedExtensionsWithPreviews()
        {
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "x");
            // A txt file is put into the assets folder so the jpg filter has something to leave
            // out.
            File.Copy(Path.Combine(folder, "notes.txt"), Path.Combine(Path.GetFullPath(project.PathToAssets), "notes.txt"));
            MediaLibraryController picker = new MediaLibraryController { InitialDirectory = Path.GetFullPath(project.PathToAssets), fileExtensions = new List<string> { "jpg" } };
            string[] listed = null;
            bool previews = false;

            new Answers().On<MediaLibraryView>(v =>
            {
                ListView items = Ui.Named<ListView>(v, "listItems");
                listed = items.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                // Every listed item must have a preview image, and the previews must be 64 by 64.
                previews = items.Items.Cast<ListViewItem>().All(i => i.ImageIndex >= 0) && items.LargeImageList.ImageSize == new Size(64, 64);
                items.Items[0].Selected = true;
            }, "OK").Do(() => Assert.True(picker.SelectMediaItem()));

            // Only sample.jpg matches the jpg filter; notes.txt is not listed.
            Assert.Equal(new[] { "sample.jpg" }, listed);
            Assert.True(previews);
            Assert.Equal("sample.jpg", picker.SelectedItem);
        }
    }
}
