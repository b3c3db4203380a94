/*
 * Builds a panel picker dialog in code: a tree with one level for pages, one for their subpages
 * and one for the subpages' panels, above OK and Cancel. Only panel nodes carry a Tag. Selecting a
 * node records that Tag as the chosen panel and enables OK only for a panel, so OK cannot close
 * the dialog on a page or subpage node.
 */
using System.Drawing;
using System.Windows.Forms;
using ValroRo.SiteModel.pages.xml;

namespace ManageProject.Editors.SpecialEditors.PagesEditor.MangePageItems
{
    /// <summary>
    /// Tree of menu items, their pages and the pages' panels; OK is enabled only on a panel.
    /// </summary>
    public class ChoosePanelView : Form, IChoosePanelView
    {
        private TreeView treePanels = new TreeView() { Name = "treePanels", Dock = DockStyle.Fill, HideSelection = false };
        /// <summary>
        /// OK starts disabled because nothing is selected until AfterSelect fires.
        /// </summary>
        private Button btnOK = new Button() { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Enabled = false, Anchor = AnchorStyles.Right | AnchorStyles.Top, Location = new Point(214, 8) };

        private panel selectedPanel;

        public ChoosePanelView()
        {
            Text = "Choose panel";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(380, 360);
            Button btnCancel = new Button() { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Right | AnchorStyles.Top, Location = new Point(295, 8) };
            Panel pnlButtons = new Panel() { Dock = DockStyle.Bottom, Height = 40 };
            pnlButtons.Controls.AddRange(new Control[] { btnOK, btnCancel });
            Controls.Add(treePanels);
            Controls.Add(pnlButtons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            treePanels.AfterSelect += delegate(object sender, TreeViewEventArgs e)
            {
                // as yields null for page and subpage nodes, whose Tag is unset, so choosing one
                // clears the previous panel choice.
                selectedPanel = e.Node.Tag as panel;
                btnOK.Enabled = selectedPanel != null;
            };
        }

        public pages Datasource
        {
            set
            {
                treePanels.Nodes.Clear();
                // A page with null SubPages, or a subpage with null Panels, becomes a leaf node.
                foreach (page p in value.Pages)
                {
                    TreeNode pageNode = treePanels.Nodes.Add(p.name);
                    if (p.SubPages == null)
                        continue;
                    foreach (subpage sp in p.SubPages)
                    {
                        TreeNode subpageNode = pageNode.Nodes.Add(sp.name);
                        if (sp.Panels == null)
                            continue;
                        for (int i = 0; i < sp.Panels.Count; i++)
                        {
                            // The cast requires every entry in Panels to be a panel.
                            panel pn = (panel)sp.Panels[i];
                            // Panels are numbered from 1, for example "Panel 1: " followed by the
                            // panel's type and value in brackets. The node's Tag keeps the panel
                            // for AfterSelect.
                            subpageNode.Nodes.Add(string.Format("Panel {0}: {1} ({2})", i + 1, pn.type, pn.value)).Tag = pn;
                        }
                    }
                }
                // The tree is expanded so every panel is visible without opening each level.
                treePanels.ExpandAll();
            }
        }

        public panel SelectedPanel
        {
            get { return selectedPanel; }
        }
    }
}
