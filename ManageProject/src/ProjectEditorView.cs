/*
 * Builds the whole project editor screen in code and exposes it through IProjectEditorView.
 * Toolbar and developer buttons only forward clicks as events, while the model setters place an
 * editor for each XML section onto its tab. A controller sets ParentContainer, assigns the section
 * objects and captions, and handles the events. The view holds no project state beyond the last
 * preview address. The only caption it changes on its own is the developers mark set by the
 * replace commands.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ManageProject.Editors;
using ManageProject.Editors.SpecialEditors.PagesEditor;
using ValroRo.SiteModel.@global.xml;
using ValroRo.SiteModel.playlist.xml;
using ValroRo.SiteModel.footer.xml;
using ValroRo.SiteModel.pages.xml;
using ValroRo.SiteModel.projectsettings.xml;

namespace ManageProject
{
    /// <summary>
    /// Fills its parent: the command bar on top, the section tabs on the left and the preview
    /// browser on the right.
    /// </summary>
    public class ProjectEditorView : UserControl, IProjectEditorView
    {
        private TabControl tabs;
        private TabPage globalTab, playlistTab, footerTab, pagesTab, settingsTab, developersTab;
        private GroupBox browserContainer;
        private WebBrowser webBrowser;
        /// <summary>
        /// Backs BrowserURL's getter: it holds the address that was assigned, not wherever the
        /// browser went afterwards through links or redirects.
        /// </summary>
        private string browserURL;

        public ProjectEditorView()
        {
            // Fill docking makes the editor take the whole client area of the control that
            // ParentContainer sets as its parent.
            Dock = DockStyle.Fill;

            ToolStrip commands = new ToolStrip { Name = "commands", GripStyle = ToolStripGripStyle.Hidden };
            // Each lambda reads its event field at click time, so handlers attached after
            // construction are still raised.
            AddCommand(commands, "Save", delegate { Raise(Save); });
            AddCommand(commands, "Save as...", delegate { Raise(SaveAs); });
            AddCommand(commands, "Refresh preview", delegate { Raise(BrowserRefresh); });
            AddCommand(commands, "Upload changes", delegate { Raise(Upload); });
            AddCommand(commands, "Full upload", delegate { Raise(FullUpload); });
            AddCommand(commands, "New comments", delegate { Raise(GetNewComments); });

            // The tabs start 460 pixels wide; the splitter added below lets the user drag that
            // width.
            tabs = new TabControl { Name = "tabs", Dock = DockStyle.Left, Width = 460 };
            globalTab = AddTab("Global");
            playlistTab = AddTab("Playlist");
            footerTab = AddTab("Footer");
            pagesTab = AddTab("Pages");
            settingsTab = AddTab("Settings");
            developersTab = AddTab("Developers");

            FlowLayoutPanel developerCommands = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(10) };
            // The export commands pass false: only the two replace commands mark the developers
            // tab as changed.
            AddDeveloperCommand(developerCommands, "Export library (.fla)", false, e => Raise(GetLibrary, e));
            AddDeveloperCommand(developerCommands, "Export preloader (.fla)", false, e => Raise(GetPreloader, e));
            AddDeveloperCommand(developerCommands, "Replace library (.swf)", true, e => Raise(SetLibrary, e));
            AddDeveloperCommand(developerCommands, "Replace preloader (.swf)", true, e => Raise(SetPreloader, e));
            developersTab.Controls.Add(developerCommands);

            webBrowser = new WebBrowser { Name = "browser", Dock = DockStyle.Fill };
            browserContainer = new GroupBox { Name = "browserContainer", Dock = DockStyle.Fill };
            browserContainer.Controls.Add(webBrowser);

            // Docking runs from the last added control to the first: commands on top, the tabs
            // on the left, the preview in the rest.
            Controls.Add(browserContainer);
            // Because of the add order, the splitter docks against the right edge of the tabs, so
            // dragging it resizes the tabs and the preview together.
            Controls.Add(new Splitter { Dock = DockStyle.Left });
            Controls.Add(tabs);
            Controls.Add(commands);
        }

        private void AddCommand(ToolStrip bar, string text, EventHandler click)
        {
            // The button's Name is its visible text, so code that looks a command up by name must
            // use the label, for example "Save as...".
            bar.Items.Add(new ToolStripButton(text, null, click) { Name = text });
        }

        private TabPage AddTab(string text)
        {
            TabPage page = new TabPage(text);
            tabs.TabPages.Add(page);
            return page;
        }

        /// <summary>
        /// A replaced .swf is a change to upload, so the developers caption gets the unsaved mark
        /// unless the handler cancelled the choice.
        /// </summary>
        private void AddDeveloperCommand(Control parent, string text, bool changesProject, Action<CancelEventArgs> raise)
        {
            Button button = new Button { Name = text, Text = text, AutoSize = true };
            button.Click += delegate
            {
                // A fresh CancelEventArgs is made for each click, so a Cancel from an earlier
                // click cannot carry over.
                CancelEventArgs e = new CancelEventArgs();
                raise(e);
                // Example: Replace library is clicked and the handler leaves Cancel unset, so the
                // tab reads "Developers *". Only a later assignment to Caption_developers changes
                // it back.
                if (changesProject && !e.Cancel)
                    Caption_developers = "Developers *";
            };
            parent.Controls.Add(button);
        }

        private void Raise(EventHandler handler)
        {
            // With no subscriber, the click does nothing.
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void Raise(EventHandler<CancelEventArgs> handler, CancelEventArgs e)
        {
            if (handler != null)
                handler(this, e);
        }

        private void SetEditor(TabPage page, IClassEditor editor)
        {
            // Clearing first means that assigning a section again replaces its editor instead of
            // stacking a second one on the tab.
            page.Controls.Clear();
            editor.Dock = DockStyle.Fill;
            page.Controls.Add(editor.View);
        }

        #region IProjectEditorView Members

        public Control ParentContainer
        {
            set
            {
                // Setting Parent moves the view into the given container, and BringToFront puts it
                // above that container's other controls.
                Parent = value;
                BringToFront();
            }
        }

        public globalxml globalxml
        {
            set { SetEditor(globalTab, new ClassEditor(value)); }
        }

        public playlist playlist
        {
            set { SetEditor(playlistTab, new ClassEditor(value)); }
        }

        public footer footer
        {
            set { SetEditor(footerTab, new ClassEditor(value)); }
        }

        public pages pages
        {
            // The pages section gets its own controller instead of the generic ClassEditor used by
            // the other four sections.
            set { SetEditor(pagesTab, new PagesEditorController(value)); }
        }

        public project_settings project_settings
        {
            set { SetEditor(settingsTab, new ClassEditor(value)); }
        }

        public string Caption_globalXML
        {
            set { globalTab.Text = value; }
        }

        public string Caption_playlistXML
        {
            set { playlistTab.Text = value; }
        }

        public string Caption_footerXML
        {
            set { footerTab.Text = value; }
        }

        public string Caption_pagesXML
        {
            set { pagesTab.Text = value; }
        }

        public string Caption_settingsXML
        {
            set { settingsTab.Text = value; }
        }

        public string Caption_developers
        {
            set { developersTab.Text = value; }
        }

        public WebBrowser browser
        {
            get { return webBrowser; }
        }

        public string BrowserContainerTitle
        {
            set { browserContainer.Text = value; }
        }

        /// <summary>
        /// The last address sent to the preview.
        /// </summary>
        public string BrowserURL
        {
            get { return browserURL; }
            set
            {
                browserURL = value;
                // Navigation starts on every assignment, so assigning the same address again
                // reloads the preview.
                webBrowser.Navigate(value);
            }
        }

        public event EventHandler Save;
        public event EventHandler SaveAs;
        public event EventHandler BrowserRefresh;
        public event EventHandler Upload;
        public event EventHandler FullUpload;
        public event EventHandler GetNewComments;
        public event EventHandler<CancelEventArgs> GetLibrary;
        public event EventHandler<CancelEventArgs> GetPreloader;
        public event EventHandler<CancelEventArgs> SetLibrary;
        public event EventHandler<CancelEventArgs> SetPreloader;

        #endregion
    }
}
