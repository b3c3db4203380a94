/*
 * Tests the Pages tab editor against a real project opened from disk. Each test instance gets its
 * own project copy through Site.Project and opens it into a host form with a
 * PagesEditorController. It counts PropertyChanged events on the pages model, so Press can insist
 * that every button press changed something. Press focuses the tree node tagged with a model
 * object, queues one handler per expected dialog in the order the dialogs appear, then clicks the
 * button; Drop stands in for a drag onto a node. Open may run again mid-test to reload the saved
 * project, and Dispose deletes the project's folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ManageProject;
using ManageProject.Editors.SpecialEditors.PagesEditor;
using ValroRo.Mediators;
using ValroRo.SiteModel;
using ValroRo.SiteModel.pages.xml;
using Xunit;

namespace PagesEditor.Tests
{
    /// <summary>
    /// The Pages tab as the project editor makes it: a PagesEditorController on the pages of a
    /// project opened from the blank template, its buttons pressed and its dialogs answered here.
    /// </summary>
    public class PagesEditorTests : IDisposable
    {
        /// <summary>
        /// Path of the project file; Dispose deletes its whole containing folder, so that folder
        /// must belong to this test alone.
        /// </summary>
        private readonly string path;
        private Form host;
        private pages pages;
        private TreeList tree;
        /// <summary>
        /// Number of PropertyChanged events seen on pages since the first open; Open never resets
        /// it.
        /// </summary>
        private int changes;

        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts from its own copy of the
        /// project.
        /// </summary>
        public PagesEditorTests()
        {
            path = Site.Project();
            Open();
        }

        private void Open()
        {
            // On a reopen the old host form is disposed before a new one replaces it.
            if (host != null)
                host.Dispose();
            // Loads the project at path into the shared SingletonManager.Project, which both the
            // editor and the assertions read.
            Assert.True(ProjectManipulateMediator.OpenProject(SingletonManager.Project, path));
            pages = SingletonManager.Project.pages;
            // The handler goes on the freshly loaded pages object, so changes keeps counting after
            // a reopen.
            pages.PropertyChanged += delegate { changes++; };
            PagesEditorController controller = new PagesEditorController(pages);
            host = new Form() { Width = 400, Height = 500 };
            // The controller's view is placed on the host and shown so that its tree and buttons
            // can be found and clicked.
            controller.View.Parent = host;
            controller.Dock = DockStyle.Fill;
            host.Show();
            tree = Ui.Find<TreeList>(host, "treePages");
        }

        public void Dispose()
        {
            host.Dispose();
            Directory.Delete(Path.GetDirectoryName(path), true);
        }

        private page Page(string name)
        {
            // Single throws if no page, or more than one page, has this name.
            return pages.Pages.Cast<page>().Single(p => p.name == name);
        }

        private subpage Sub(string name)
        {
            // Only the named page's first subpage.
            return (subpage)Page(name).SubPages[0];
        }

        private static panel Panel(subpage s, int index)
        {
            return (panel)s.Panels[index];
        }

        private TreeListNode Node(object tag)
        {
            // Searches the whole tree for the node whose Tag is this very object; First throws
            // when no node carries it, and a null tag matches the first node that has no Tag.
            return (TreeListNode)Nodes(tree.Nodes).First(n => ReferenceEquals(n.Tag, tag));
        }

        private static System.Collections.Generic.IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                // Pre-order: each node comes before its children, and the children come before the
                // node's next sibling.
                yield return n;
                foreach (TreeNode child in Nodes(n.Nodes))
                    yield return child;
            }
        }

        /// <summary>Selects the node of tag, presses a button and answers the dialogs; pages must change.</summary>
        private void Press(object tag, string button, params Action<Form>[] steps)
        {
            // The count is taken before the click, because the check at the end needs at least one
            // PropertyChanged on pages during the press.
            int before = changes;
            tree.FocusedNode = Node(tag);
            Answers answers = new Answers();
            foreach (Action<Form> step in steps)
                answers.Then(step);
            answers.Do(() => Ui.Click(host, button));
            // Dialogs are only hidden when closed; disposed here, not by a finalizer at unload.
            foreach (Form form in answers.Acted)
                form.Dispose();
            // A press that changes nothing fails the test, even if all its dialogs were answered.
            Assert.True(changes > before, button + " left pages unchanged");
        }

        private string Entry(string name)
        {
            // Text of the named entry in the project file at path, read after a save.
            return Site.Entry(path, name);
        }

        [Fact]
        public void AddPage_WithNewsPanelFromTemplate_SurvivesSaveAndReopen()
        {
            // Pressing Add with News focused puts the new subpage under News, after its existing
            // one.
            Press(Page("News"), "btnAdd", f =>
            {
                Ui.Set(f, "txtPageName", "Headlines");
                Ui.Set(f, "txtSEOReference", "headlines");
                Ui.Set(f, "txtSEOTitle", "Latest headlines");
                Ui.Type(f, "cmbLeftPanelType", PanelType.news);
                Ui.Menu(f, "btnLeftPanelContent", "mnuCreateContentByTemplate");
                Ui.Click(f, "btnOK");
            }, Ui.Yes /* change the type */, Ui.Ok /* class editor */);

            subpage added = (subpage)Page("News").SubPages[1];
            Assert.Equal("Headlines", added.name);
            Assert.Equal(PanelType.news, Panel(added, 0).type);
            // A lone panel spans the full 1000-pixel width.
            Assert.Equal(1000, Panel(added, 0).size);
            string file = Panel(added, 0).value;
            // Content files follow the form type[index].xml; only that form is checked, not the
            // index.
            Assert.Matches(@"^news\[\d+\]\.xml$", file);
            Assert.True(SingletonManager.Project.PanelContentFileExists(file));
            Assert.True(SingletonManager.Project.Changed);

            // After saving, the archive entries show the page name, the address /news/headlines
            // joining the News path and the new reference, and the template's news text in the new
            // content file.
            Assert.True(ProjectManipulateMediator.SaveProject(SingletonManager.Project));
            Assert.Contains("name=\"Headlines\"", Entry("bin/data/pages.xml"));
            Assert.Contains("address=\"/news/headlines\" title=\"Latest headlines\"", Entry("bin/data/references.xml"));
            Assert.Contains("First news", Entry("bin/data/panels/" + file));

            // Reopening rebuilds the model and the tree from the saved file, so the subpage, panel
            // type, content file and tree caption must all have been written.
            Open();
            subpage reopened = (subpage)Page("News").SubPages[1];
            Assert.Equal("Headlines", reopened.name);
            Assert.Equal(PanelType.news, Panel(reopened, 0).type);
            Assert.Equal(file, Panel(reopened, 0).value);
            Assert.Equal("Headlines", Node(reopened).Text);
        }

        [Fact]
        public void EditPage_ThreePanelsWithTypesAndSizes_ThenDelete()
        {
            subpage home = Sub("Home");
            Press(home, "btnEdit", f =>
            {
                Ui.Find<CheckBox>(f, "chkCenterPanel").Checked = true;
                Ui.Type(f, "cmbCenterPanelType", PanelType.gallery);
                Ui.Find<CheckBox>(f, "chkRightPanel").Checked = true;
                Ui.Click(f, "btnOK");
            }, Ui.Yes /* change the type */, Ui.Yes /* second panel has no content */, Ui.Yes /* third */);

            // Turning on the centre and right panels splits the width 600, 200 and 200, which
            // still sums to 1000.
            Assert.Equal(new[] { 600, 200, 200 }, home.Panels.Cast<panel>().Select(p => p.size).ToArray());
            Assert.Equal(new[] { PanelType.simple, PanelType.gallery, PanelType.simple }, home.Panels.Cast<panel>().Select(p => p.type).ToArray());
            // The first panel keeps its existing content file.
            Assert.Equal("simple[0].xml", Panel(home, 0).value);

            // Unchecking the centre panel leaves one panel at full width; the right panel goes
            // with it.
            Press(home, "btnEdit", f =>
            {
                Ui.Find<CheckBox>(f, "chkCenterPanel").Checked = false;
                Ui.Click(f, "btnOK");
            });
            Assert.Equal(1000, Panel(home, 0).size);
            Assert.Single(home.Panels);

            // No dialog is expected when removing a subpage.
            Press(home, "btnRemove");
            Assert.Empty(Page("Home").SubPages);
        }

        [Fact]
        public void PageDialog_RefusesDuplicateSeoReferenceAndWrongWidthSum()
        {
            subpage home = Sub("Home");
            bool openAfterDuplicate = false, openAfterWidth = false;
            Press(home, "btnEdit", f =>
            {
                // NEWS is expected to clash with the existing News reference, so OK must be
                // refused and the dialog left open.
                Ui.Set(f, "txtSEOReference", "NEWS");
                Ui.Click(f, "btnOK");
                openAfterDuplicate = f.Visible;
                Ui.Set(f, "txtSEOReference", "start");
                // A lone left panel at 900 leaves the width sum short of 1000 and is refused the
                // same way.
                Ui.Size(f, "numLeftPanelSize", 900);
                Ui.Click(f, "btnOK");
                openAfterWidth = f.Visible;
                Ui.Size(f, "numLeftPanelSize", 1000);
                Ui.Click(f, "btnOK");
            }, Ui.Ok /* not unique */, Ui.Ok /* sum must be 1000px */);

            Assert.True(openAfterDuplicate);
            Assert.True(openAfterWidth);
            // Only the third OK takes effect.
            Assert.Equal("start", home.seoreference);
        }

        [Fact]
        public void MenuItems_AddEditMoveAndDelete()
        {
            // A null tag focuses the first node that has no Tag; the new menu item is appended at
            // the end of pages.
            Press(null, "btnAdd", f =>
            {
                Ui.Set(f, "txtName", "Shop");
                Ui.Set(f, "txtSEOUrl", "Shop");
                Ui.Find<CheckBox>(f, "chkFooterMenu").Checked = false;
                Ui.Click(f, "btnOK");
            });
            page shop = pages.Pages.Cast<page>().Last();
            Assert.Equal("Shop", shop.name);
            // The reference is derived from the SEO URL: "Shop" becomes "/shop".
            Assert.Equal("/shop", shop.reference);
            // The main menu stays on by default; the footer menu was switched off in the dialog.
            Assert.True(shop.MainMenuEnable);
            Assert.False(shop.FooterMenuEnable);

            Press(shop, "btnEdit", f =>
            {
                Ui.Set(f, "txtName", "Store");
                Ui.Click(f, "btnOK");
            });
            Assert.Equal("Store", shop.name);

            // Shop starts last, at index 5 of six items; Up moves it to 4 and Down moves it back
            // to 5.
            Press(shop, "btnUp");
            Assert.Equal(4, pages.Pages.IndexOf(shop));
            Press(shop, "btnDown");
            Assert.Equal(5, pages.Pages.IndexOf(shop));

            Press(shop, "btnRemove");
            page contact = Page("Contact");
            // Removing Shop asks nothing, while Contact needs one confirmation.
            Press(contact, "btnRemove", Ui.Ok /* delete with its pages */);
            Assert.DoesNotContain(shop, pages.Pages.Cast<page>());
            Assert.DoesNotContain(contact, pages.Pages.Cast<page>());
        }

        [Fact]
        public void DragPage_ToAnotherMenuItem()
        {
            subpage blog = Sub("Blog");
            page home = Page("Home");
            int before = changes;

            // Dropping the Blog subpage on the Home menu item makes it Home's first subpage,
            // empties Blog and moves its tree node under Home.
            Drop(blog, home);

            Assert.True(changes > before);
            Assert.Same(blog, home.SubPages[0]);
            Assert.Empty(Page("Blog").SubPages);
            Assert.Same(home, Node(blog).Parent.Tag);
        }

        [Fact]
        public void EditPage_WithNoPanels_GetsThemOnOk()
        {
            subpage home = Sub("Home");
            // As a subpage saved with an empty <panels /> list loads.
            home.Panels.Clear();
            Press(home, "btnEdit", f =>
            {
                Ui.Find<CheckBox>(f, "chkCenterPanel").Checked = true;
                Ui.Click(f, "btnOK");
            }, Ui.Yes /* first panel has no content */, Ui.Yes /* second */);

            // Checking the centre panel on a subpage with no panels yields two, the second at 200
            // pixels.
            Assert.Equal(2, home.Panels.Count);
            Assert.Equal(200, Panel(home, 1).size);
        }

        [Fact]
        public void DropOntoItself_KeepsPageAndMenuItemInPlace()
        {
            subpage home = Sub("Home");
            page news = Page("News");
            // Each drop targets the dragged node itself: neither the subpage nor the menu item may
            // move, and News stays at index 1.
            Drop(home, home);
            Drop(news, news);

            Assert.Same(home, Page("Home").SubPages[0]);
            Assert.Equal(1, pages.Pages.IndexOf(news));
            Assert.Same(Page("Home"), Node(home).Parent.Tag);
        }

        /// <summary>Drops the node of dragged onto the node of target, as the tree does.</summary>
        private void Drop(object dragged, object target)
        {
            // The drop point is 5 pixels in from the target node's left edge and halfway down it,
            // converted to screen coordinates because DragEventArgs carries screen positions.
            TreeListNode node = Node(target);
            System.Drawing.Point at = tree.PointToScreen(new System.Drawing.Point(node.Bounds.X + 5, node.Bounds.Y + node.Bounds.Height / 2));
            // The payload is the dragged node itself, wrapped in a DataObject, with Move both
            // allowed and chosen.
            DragEventArgs e = new DragEventArgs(new DataObject(Node(dragged)), 0, at.X, at.Y, DragDropEffects.Move, DragDropEffects.Move);
            // OnDragDrop is protected, so reflection calls it on the tree to run the tree's own
            // drop handling.
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { e });
        }

        [Fact]
        public void PanelContent_EditCreateEmptyShareAndCopy()
        {
            subpage home = Sub("Home");
            panel newsPanel = Panel(Sub("News"), 0);
            // Starts true, so the check fails unless Menu really reports the edit item as
            // disabled.
            bool centerEditOffered = true;
            Press(home, "btnEdit", f =>
            {
                Ui.Menu(f, "btnLeftPanelContent", "mnuEditContent");
                Ui.Find<CheckBox>(f, "chkCenterPanel").Checked = true;
                // The centre panel was just switched on and has no content yet, so editing it must
                // not be offered.
                centerEditOffered = Ui.Menu(f, "btnCenterPanelContent", "mnuEditContent");
                Ui.Menu(f, "btnCenterPanelContent", "mnuCreateEmptyContent");
                Ui.Find<CheckBox>(f, "chkRightPanel").Checked = true;
                Ui.Menu(f, "btnRightPanelContent", "mnuSetReference");
                Ui.Menu(f, "btnLeftPanelContent", "mnuCopyFromAnother");
                Ui.Click(f, "btnOK");
            },
            editor =>
            {
                // The left content editor: comboValue moves to the next entry, wrapping to the
                // first after the last, so the saved content differs from before.
                ComboBox position = Ui.Find<ComboBox>(editor, "comboValue");
                position.SelectedIndex = (position.SelectedIndex + 1) % position.Items.Count;
                Ui.Ok(editor);
            },
            Ui.Ok /* class editor on the new empty content */,
            choose =>
            {
                TreeView panels = Ui.Find<TreeView>(choose, "treePanels");
                // The right panel is set to refer to the News subpage's first panel, found by
                // reference in the chooser tree.
                panels.SelectedNode = Nodes(panels.Nodes).First(n => n.Tag == newsPanel);
                Ui.Click(choose, "btnOK");
            },
            files =>
            {
                ListBox list = Ui.Find<ListBox>(files, "listFiles");
                // Source file for the copy into the left panel.
                list.SelectedItem = "simple[0].xml";
                Ui.Ok(files);
            },
            Ui.Ok /* content copied */);

            Assert.False(centerEditOffered);
            // The project root is two folders up from the index HTML file; panel files are read
            // from bin/data/panels under it.
            string root = Path.GetDirectoryName(Path.GetDirectoryName(Path.GetFullPath(SingletonManager.Project.PathToIndexHTML)));
            Func<string, string> content = name => File.ReadAllText(Path.Combine(root, "bin", "data", "panels", name));
            // Editing the left content rewrote simple[0].xml, which must no longer hold
            // position="top".
            Assert.DoesNotContain("position=\"top\"", content("simple[0].xml"));

            Assert.Matches(@"^simple\[\d+\]\.xml$", Panel(home, 1).value);
            Assert.True(SingletonManager.Project.PanelContentFileExists(Panel(home, 1).value));
            Assert.Equal(PanelType.news, Panel(home, 2).type);
            // A reference takes on the other panel's type and file instead of copying them.
            Assert.Equal(newsPanel.value, Panel(home, 2).value);
            Assert.NotEqual("simple[0].xml", Panel(home, 0).value);
            // The copy gets a file of its own whose text equals that of simple[0].xml.
            Assert.Equal(content("simple[0].xml"), content(Panel(home, 0).value));
        }
    }
}

/// <summary>Works the page dialog's fields by name.</summary>
static partial class Ui
{
    public static void Set(Control parent, string name, string text)
    {
        // Sets Text directly, without any key events.
        Find<Control>(parent, name).Text = text;
    }

    public static void Size(Control parent, string name, int size)
    {
        // A value outside the control's Minimum to Maximum range makes NumericUpDown throw
        // ArgumentOutOfRangeException.
        Find<NumericUpDown>(parent, name).Value = size;
    }

    public static void Type(Control parent, string name, PanelType type)
    {
        ComboBox combo = Find<ComboBox>(parent, name);
        // The items are DisplayValue wrappers; the one whose Value equals type is selected, and
        // Single throws if none or several match.
        combo.SelectedItem = combo.Items.Cast<ManageProject.Helpers.DisplayValue<object>>().Single(i => type.Equals(i.Value));
    }

    /// <summary>Opens a panel's content menu (raising beforePopup) and clicks an item if enabled.</summary>
    public static bool Menu(Control parent, string button, string item)
    {
        Button b = Find<Button>(parent, button);
        // Clicking the button is what opens its context menu, so the items' Enabled state is set
        // before it is read below.
        b.PerformClick();
        ToolStripItem menuItem = b.ContextMenuStrip.Items[item];
        // The menu is closed before the item runs, and a disabled item is left unclicked.
        b.ContextMenuStrip.Close();
        if (menuItem.Enabled)
            menuItem.PerformClick();
        // Callers use the result to check whether an action was offered at all.
        return menuItem.Enabled;
    }
}
