/*
 * Runs a modal dialog that edits one subpage: its name, header image, footer-menu flag, SEO
 * reference and title, and up to three content panels (left, center, right) stored by position 0,
 * 1 and 2 in its Panels list. Run fills the view from the subpage, subscribes lambdas to the
 * view's events, then shows the form. The lambdas share the captured total width, a flag that
 * mutes the type-change prompt, and the subpage itself. Panel content links set through these
 * events go into currentSubPage's Panels as they happen, while name, header, footer, SEO fields
 * and panel sizes and types are copied back only when the dialog returns OK. A FormClosing handler
 * validates the SEO reference and the width sum before any close whose result is not Cancel.
 */
namespace ManageProject.Editors.SpecialEditors.PagesEditor.MangePageItems
{
    using System;
    using ValroRo.SiteModel.pages.xml;
    using System.Windows.Forms;
    using ManageProject.Helpers;
    using ValroRo.SiteModel;
    using System.Drawing;
    using System.IO;
    using ValroRo.UICore.ImagePreviewer;
    using ManageProject.Editors.UI.LinkToXMLEditor.XMLReferenceEditor;
    using ManageProject.Editors.ModalEditor;
    using ManageProject.Properties;
    using System.Collections;
    using System.Collections.Generic;    
    
    /// <summary>
    /// Holds no state between calls; everything a dialog session needs lives in locals captured by
    /// the lambdas that Run creates.
    /// </summary>
    public class ManagePageItemsController
    {
        /// <summary>
        /// Returns true and writes the view's values into _subpage when the dialog ends with OK,
        /// and false otherwise. _pages is read to check that SEO references are unique and is
        /// handed to the panel picker as its data source.
        /// </summary>
        public bool Run(
            ref subpage _subpage, pages _pages)
        {
            // Cleared only while setReference pushes a picked type into the view, so
            // panelTypeChanging does not ask the user to confirm that programmatic change.
            bool ChangeTypeNotification = true;
            // Total pixel width that the enabled panel sizes must add up to on close; the enable
            // and disable handlers reassign it, and the closing check reads the latest value.
            int AllPanelsWidth = 1000;
            // Smallest width handed to a panel when it is switched on; enabling the right panel
            // can also take this much from the center panel.
            int MinPanelWidth = 200;

            // With the left submenu on and fewer than three panels stored, 200px go to the menu
            // and the panels share 800px; a null Panels list counts as fewer than three.
            if(SingletonManager.Project.global.leftsubmenu.EnableThis && (_subpage.Panels == null || _subpage.Panels.Count < 3))
            {
                AllPanelsWidth = 800;
            }
            
            // The concrete form is used both through the interface and as a Form, for FormClosing
            // and ShowDialog, so the view must derive from Form.
            IManagePageItemsView view = new ManagePageItemsView2();
            // Supplies the view with the selectable values of the panel model's type property,
            // read from a fresh panel instance.
            view.PanelTypes = DisplayValue<object>.GetFromObjectProperty(new panel(),"type");
            view.PageName = _subpage.name;
            view.HeaderEnable = _subpage.pageheader.EnableThis;
            // footermenu is an integer flag: 1 means shown in the footer, and any other value
            // reads as false here.
            view.ShowInFooter = _subpage.footermenu == 1;
            view.PathToHeader = _subpage.pageheader.value;

            // Each stored panel turns on its matching slot in the view in order, so two stored
            // panels enable left and center but leave right off.
            if (_subpage.Panels != null)
            {
                if (_subpage.Panels.Count > 0)
                {
                    view.LeftPanelEnable = true;
                    view.LeftPanelSize = (_subpage.Panels[0] as panel).size;
                    view.LeftPanelType = (_subpage.Panels[0] as panel).type;
                }
                if (_subpage.Panels.Count > 1)
                {
                    view.CenterPanelEnable = true;
                    view.CenterPanelSize = (_subpage.Panels[1] as panel).size;
                    view.CenterPanelType = (_subpage.Panels[1] as panel).type;
                }
                if (_subpage.Panels.Count > 2)
                {
                    view.RightPanelEnable = true;
                    view.RightPanelSize = (_subpage.Panels[2] as panel).size;
                    view.RightPanelType = (_subpage.Panels[2] as panel).type;
                }
            }
            view.SEOReference = _subpage.seoreference;
            view.SEOTitle = _subpage.seotitle;
            
            // A ref parameter cannot be captured by a lambda, so the handlers work on this local
            // instead, and the closing check uses it to skip the subpage itself.
            subpage currentSubPage = _subpage;

            // Turning the center panel off also turns the right one off and gives the whole width
            // to the left panel, e.g. 800px when the left submenu is on.
            view.disableCenterPanel += (sender, e) =>
            {
                if (SingletonManager.Project.global.leftsubmenu.EnableThis)
                {
                    AllPanelsWidth = 800;
                }
                else
                {
                    AllPanelsWidth = 1000;
                }

                view.RightPanelEnable = false;
                view.LeftPanelSize = AllPanelsWidth;
                view.CenterPanelSize = 0;
            };
            // The right panel's width goes back to the center panel, e.g. total 1000 with left at
            // 400 makes center 600.
            view.disableRightPanel += (sender, e) =>
            {
                if (SingletonManager.Project.global.leftsubmenu.EnableThis)
                {
                    AllPanelsWidth = 800;
                }
                else
                {
                    AllPanelsWidth = 1000;
                }

                view.RightPanelSize = 0;
                view.CenterPanelSize = AllPanelsWidth - view.LeftPanelSize;
            };
            // The center panel takes the minimum width from the left one, e.g. total 1000 gives
            // left 800 and center 200.
            view.enableCenterPanel += (sender, e) =>
            {
                if (SingletonManager.Project.global.leftsubmenu.EnableThis)
                {
                    AllPanelsWidth = 800;
                }
                else
                {
                    AllPanelsWidth = 1000;
                }

                view.LeftPanelSize = AllPanelsWidth - MinPanelWidth;
                view.CenterPanelSize = MinPanelWidth;
            };
            // Three panels always share 1000px here, even when the left submenu is on.
            view.enableRightPanel += (sender, e) =>
            {
                AllPanelsWidth = 1000;

                view.RightPanelSize = MinPanelWidth;
                // When the center panel is too narrow to give up 200px it is set to 200 and the
                // left panel absorbs the rest; e.g. left 800 and center 200 become left 600,
                // center 200, right 200, while left 500 and center 500 become left 500, center
                // 300, right 200.
                if (view.CenterPanelSize < MinPanelWidth * 2)
                {
                    view.CenterPanelSize = MinPanelWidth;
                    view.LeftPanelSize = AllPanelsWidth - view.RightPanelSize-view.CenterPanelSize;
                }
                else
                    view.CenterPanelSize -= MinPanelWidth;
            };
            (view as Form).FormClosing += (sender, e) =>
                {
                    // A cancelled dialog closes with no validation at all.
                    if((view as Form).DialogResult == DialogResult.Cancel)
                    {                        
                        return;
                    }
                    //check SEO Reference
                    string[] badSymbols = new string[]{
                        "@",
                        "#",
                        "^",
                        "&",
                        "\\",
                        "!",
                        "*",
                        "%",
                        "~",
                        "(",
                        ")",
                        "$",
                        "+",
                        "_",
                        "|",
                        "\"",
                        "/"
                    };
                    // The first forbidden character found stops the close with its own message, so
                    // only one offending symbol is reported at a time.
                    for (int i = 0; i < badSymbols.Length; i++)
                    {
                        if (view.SEOReference.Contains(badSymbols[i]))
                        {
                            MessageBox.Show(string.Format("SEO reference cant contain '{0}' symbol",badSymbols[i]), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            e.Cancel = true;
                            return;
                        }
                    }
                    // Compares against every subpage of every page, ignoring case; a match on the
                    // subpage being edited is skipped by reference, so keeping its own value is
                    // allowed.
                    foreach (page p in _pages.Pages)
                    {
                        foreach (subpage s in p.SubPages)
                        {
                            if (s.seoreference.ToLower() == view.SEOReference.ToLower() && !object.ReferenceEquals(s, currentSubPage))
                            {
                                MessageBox.Show("SEO Reference not unique. Please choose other value.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                e.Cancel = true;
                                return;
                            }
                        }
                    }

                    //check width
                    int summSize = view.LeftPanelSize;
                    // The left panel's size is always counted, while the center and right sizes
                    // count only when enabled; e.g. 600 + 200 + 200 matches a total of 1000, but
                    // 600 + 300 alone does not.
                    if(view.CenterPanelEnable)
                    {
                        summSize += view.CenterPanelSize;
                    }
                    if(view.RightPanelEnable)
                    {
                        summSize += view.RightPanelSize;
                    }
                    if (summSize != AllPanelsWidth)
                    {
                        MessageBox.Show(string.Format("Sum sizes all enabled panels must be equal {0}px.", AllPanelsWidth), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        e.Cancel = true;
                        return;
                    }

                    //notify user
                    // A subpage with no panels yet gets its first entry here, so that the warning
                    // can index it.
                    if (currentSubPage.Panels == null)
                    {
                        currentSubPage.Panels = new ArrayList();
                    }
                    if (currentSubPage.Panels.Count < 1)
                    {
                        currentSubPage.Panels.Add(new panel());
                    }
                    // This warning is shown whenever the dialog is accepted, while the second and
                    // third warnings appear only if the view has those panels enabled.
                    if ((currentSubPage.Panels[0] as panel).value == null || (currentSubPage.Panels[0] as panel).value == string.Empty)
                    {
                        if (MessageBox.Show(string.Format("First panel enable, but has no content. Continue?\nPress no for edit page."), "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                    // The entry for each enabled panel is added only if missing, so the content
                    // check after it can index the list.
                    if (view.CenterPanelEnable)
                    {
                        if(currentSubPage.Panels.Count < 2)
                        {
                            currentSubPage.Panels.Add(new panel());
                        }
                        if ((currentSubPage.Panels[1] as panel).value == null || (currentSubPage.Panels[1] as panel).value == string.Empty)
                        {
                            if (MessageBox.Show(string.Format("Second panel enable, but has no content. Continue?\nPress no for edit page."), "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                            {
                                e.Cancel = true;
                                return;
                            }
                        }
                    }
                    if (view.RightPanelEnable)
                    {
                        if(currentSubPage.Panels.Count < 3)
                        {
                            currentSubPage.Panels.Add(new panel());
                        }
                        if ((currentSubPage.Panels[2] as panel).value == null || (currentSubPage.Panels[2] as panel).value == string.Empty)
                        {
                            if (MessageBox.Show(string.Format("Third panel enable, but has no content. Continue?\nPress no for edit page."), "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                            {
                                // As the last check, cancelling needs no return; answering yes
                                // lets the dialog close.
                                e.Cancel = true;
                            }
                        }
                    }
                };
            // Before the view shows a panel's menu, the list is padded with blank panels up to
            // that slot, and EditContent is turned off when the slot has no content path.
            view.beforePopup += (sender, e) =>
                {
                    if (currentSubPage.Panels == null)
                    {
                        currentSubPage.Panels = new ArrayList();
                    }
                    switch (e.editingPanel)
                    {
                        case EditingPanel.Left:
                            {
                                while (currentSubPage.Panels.Count < 1)
                                {
                                    currentSubPage.Panels.Add(new panel());
                                }
                                if((currentSubPage.Panels[0] as panel).value == null || (currentSubPage.Panels[0] as panel).value == string.Empty)
                                {
                                    e.EditContent = false;
                                }
                            }
                            break;
                        case EditingPanel.Center:
                            {
                                while (currentSubPage.Panels.Count < 2)
                                {
                                    currentSubPage.Panels.Add(new panel());
                                }
                                if((currentSubPage.Panels[1] as panel).value == null || (currentSubPage.Panels[1] as panel).value  == string.Empty)
                                {
                                    e.EditContent = false;
                                }
                            }
                            break;
                        case EditingPanel.Right:
                            {
                                while (currentSubPage.Panels.Count < 3)
                                {
                                    currentSubPage.Panels.Add(new panel());
                                }
                                if((currentSubPage.Panels[2] as panel).value == null || (currentSubPage.Panels[2] as panel).value == "")
                                {
                                    e.EditContent = false;
                                }
                            }
                            break;
                    }
                };
            // Asks for confirmation because a new type no longer matches the linked content file;
            // on yes the new type goes straight onto the stored panel, and on no the view is told
            // to cancel the change.
            view.panelTypeChanging += (sender, e) =>
            {
                if (!ChangeTypeNotification)
                    return;
                if (MessageBox.Show("Do you realy want to change panel type? This will remove link to content file.", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // Left, or any value other than Center and Right, maps to index 0.
                    int panelIndex = 0;
                    if (e.editingPanel == EditingPanel.Center)
                    {
                        panelIndex = 1;
                    }
                    if (e.editingPanel == EditingPanel.Right)
                    {
                        panelIndex = 2;
                    }
                    if (currentSubPage.Panels == null)
                    {
                        currentSubPage.Panels = new ArrayList();
                    }
                    // Pads with blank panels so the index exists; for Right this adds up to three
                    // entries.
                    while (currentSubPage.Panels.Count < panelIndex + 1)
                    {
                        currentSubPage.Panels.Add(new panel());
                    }
                    (currentSubPage.Panels[panelIndex] as panel).type = e.newType;
                }
                else
                    e.Cancel = true;
            };
            // Opens the existing content file of a panel in the modal editor and writes it back
            // only if the editor reports success.
            view.editContent += (sender, e) =>
            {
                int panelIndex = 0;
                if (e.editingPanel == EditingPanel.Left)
                {
                    panelIndex = 0;
                }
                if (e.editingPanel == EditingPanel.Center)
                {
                    panelIndex = 1;
                }
                if (e.editingPanel == EditingPanel.Right)
                {
                    panelIndex = 2;
                }

                // A missing entry or an empty content path ends the handler quietly; only a path
                // that names no existing file gets a message.
                if (currentSubPage.Panels == null)
                    return;
                if (currentSubPage.Panels.Count < panelIndex + 1)
                    return;
                if ((currentSubPage.Panels[panelIndex] as panel).value == string.Empty)
                    return;

                string pathToEditingContent = (currentSubPage.Panels[panelIndex] as panel).value;
                if (!SingletonManager.Project.PanelContentFileExists(pathToEditingContent))
                {
                    MessageBox.Show("File with content not found. Please create new file.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The content is loaded with the type stored on the panel entry, not the type
                // shown in the view.
                BaseXMLClass editing = SingletonManager.Project.LoadPanelContent((currentSubPage.Panels[panelIndex] as panel).type, pathToEditingContent);
                if (editing != null)
                {
                    IModalEditorController controller = new ModalEditorController();
                    if (controller.Edit(editing))
                    {
                        SingletonManager.Project.SavePanelContent(editing, pathToEditingContent);
                    }
                }
            };
            // Creates a new empty content file for the panel type currently chosen in the view,
            // opens it in the modal editor, and links the panel to it only if the editor returns
            // true.
            view.createEmptyContent += (sender, e) =>
                {
                    int panelIndex = 0;
                    PanelType the_PanelType = PanelType.none;
                    if (e.editingPanel == EditingPanel.Left)
                    {
                        the_PanelType = view.LeftPanelType;
                        panelIndex = 0;
                    }
                    if (e.editingPanel == EditingPanel.Center)
                    {
                        the_PanelType = view.CenterPanelType;
                        panelIndex = 1;
                    }
                    if (e.editingPanel == EditingPanel.Right)
                    {
                        the_PanelType = view.RightPanelType;
                        panelIndex = 2;
                    }
                    if (currentSubPage.Panels == null)
                    {
                        currentSubPage.Panels = new ArrayList();
                    }
                    while (currentSubPage.Panels.Count < panelIndex + 1)
                    {
                        currentSubPage.Panels.Add(new panel());
                    }
                    // The path is obtained before editing, so a cancelled edit leaves the panel's
                    // existing link untouched.
                    string newPanelPathToContent = SingletonManager.Project.CreateEmptyPanelContent(the_PanelType);
                    // Collapses doubled backslashes in the returned path to single ones before it
                    // is loaded, saved and stored.
                    newPanelPathToContent = newPanelPathToContent.Replace(@"\\", @"\");
                    BaseXMLClass newContent = SingletonManager.Project.LoadPanelContent(the_PanelType, newPanelPathToContent);                                    
                    if (newContent != null)
                    {
                        IModalEditorController controller = new ModalEditorController();
                        if (controller.Edit(newContent))
                        {
                            SingletonManager.Project.SavePanelContent(newContent, newPanelPathToContent);
                            (currentSubPage.Panels[panelIndex] as panel).value = newPanelPathToContent;
                        }
                    }
                };
            // Same flow as creating empty content, except that the new content comes from
            // CreateFishPanelContent and its path is used without the backslash clean-up.
            view.createContentByTemplate += (sender, e) =>
                {
                    int panelIndex = 0;
                    PanelType the_PanelType = PanelType.none;
                    if (e.editingPanel == EditingPanel.Left)
                    {
                        the_PanelType = view.LeftPanelType;
                        panelIndex = 0;
                    }
                    if (e.editingPanel == EditingPanel.Center)
                    {
                        the_PanelType = view.CenterPanelType;
                        panelIndex = 1;
                    }
                    if (e.editingPanel == EditingPanel.Right)
                    {
                        the_PanelType = view.RightPanelType;
                        panelIndex = 2;
                    }
                    if (currentSubPage.Panels == null)
                    {
                        currentSubPage.Panels = new ArrayList();
                    }
                    while (currentSubPage.Panels.Count < panelIndex + 1)
                    {
                        currentSubPage.Panels.Add(new panel());
                    }
                    string newPanelPathToContent;
                    try
                    {
                        // Only FileNotFoundException is caught here; it is shown in full and
                        // leaves the panel unchanged.
                        newPanelPathToContent = SingletonManager.Project.CreateFishPanelContent(the_PanelType);
                    }
                    catch(FileNotFoundException exc)
                    {
                        MessageBox.Show(exc.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    BaseXMLClass newContent = SingletonManager.Project.LoadPanelContent(the_PanelType, newPanelPathToContent);
                    if (newContent != null)
                    {
                        IModalEditorController controller = new ModalEditorController();
                        if (controller.Edit(newContent))
                        {
                            SingletonManager.Project.SavePanelContent(newContent, newPanelPathToContent);
                            (currentSubPage.Panels[panelIndex] as panel).value = newPanelPathToContent;
                        }
                    }
                };
            // Lets the user pick an existing panel from any page and links this panel to the same
            // content path and type.
            view.setReference += (sender, e) =>
                {
                    int panelIndex = 0;
                    PanelType the_PanelType = PanelType.none;
                    if (e.editingPanel == EditingPanel.Left)
                    {
                        the_PanelType = view.LeftPanelType;
                        panelIndex = 0;
                    }
                    if (e.editingPanel == EditingPanel.Center)
                    {
                        the_PanelType = view.CenterPanelType;
                        panelIndex = 1;
                    }
                    if (e.editingPanel == EditingPanel.Right)
                    {
                        the_PanelType = view.RightPanelType;
                        panelIndex = 2;
                    }
                    if (currentSubPage.Panels == null)
                    {
                        currentSubPage.Panels = new ArrayList();
                    }
                    while (currentSubPage.Panels.Count < panelIndex + 1)
                    {
                        currentSubPage.Panels.Add(new panel());
                    }
                    // The picker is disposed when the block ends, whatever the dialog result.
                    using (IChoosePanelView choosePanelView = new ChoosePanelView())
                    {
                        choosePanelView.Datasource = _pages;

                        if(choosePanelView.ShowDialog() == DialogResult.OK)
                        {
                            // With notification off, setting the view's type does not raise the
                            // confirmation prompt in panelTypeChanging, and that handler does not
                            // write the type to the panel either.
                            ChangeTypeNotification = false;
                            switch(panelIndex)
                            {
                                case 0:
                                    {
                                        view.LeftPanelType = choosePanelView.SelectedPanel.type;
                                    }
                                    break;
                                case 1:
                                    {
                                        view.CenterPanelType = choosePanelView.SelectedPanel.type;
                                    }
                                    break;
                                case 2:
                                    {
                                        view.RightPanelType = choosePanelView.SelectedPanel.type;
                                    }
                                    break;
                            }
                            // The flag is set back before the panel entry is updated, so later
                            // user-made type changes prompt again.
                            ChangeTypeNotification = true;
                            (currentSubPage.Panels[panelIndex] as panel).type = choosePanelView.SelectedPanel.type;
                            (currentSubPage.Panels[panelIndex] as panel).value = choosePanelView.SelectedPanel.value;
                        }
                    }
                };
            // Copies a chosen content file into a new one and links the panel to the copy.
            view.copyFromAnother += (sender, e) =>
                {
                    int panelIndex = 0;
                    PanelType the_PanelType = PanelType.none;
                    if (e.editingPanel == EditingPanel.Left)
                    {
                        the_PanelType = view.LeftPanelType;
                        panelIndex = 0;
                    }
                    if (e.editingPanel == EditingPanel.Center)
                    {
                        the_PanelType = view.CenterPanelType;
                        panelIndex = 1;
                    }
                    if (e.editingPanel == EditingPanel.Right)
                    {
                        the_PanelType = view.RightPanelType;
                        panelIndex = 2;
                    }
                    if (currentSubPage.Panels == null)
                    {
                        currentSubPage.Panels = new ArrayList();
                    }
                    while (currentSubPage.Panels.Count < panelIndex + 1)
                    {
                        currentSubPage.Panels.Add(new panel());
                    }
                    IXMLReferenceEditorView selectionView = new XMLReferenceEditorView();

                    // The list of files is filtered by the type shown in the view, while the copy
                    // below is made with the type stored on the panel entry.
                    List<string> contentFiles = SingletonManager.Project.GetContentFiles(the_PanelType);
                    selectionView.dataSource = contentFiles;

                    if(selectionView.ShowDialog() == DialogResult.OK)
                    {
                        // Runs only on OK; the new file name is shown to the user and then stored
                        // as the panel's content path.
                        string newContentFile = SingletonManager.Project.CreatePanelContentByCopying((currentSubPage.Panels[panelIndex] as panel).type, selectionView.fileName);
                        MessageBox.Show(string.Format("Content copied. Content file name: {0}", newContentFile), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        (currentSubPage.Panels[panelIndex] as panel).value = newContentFile;
                    }
                };
            // Shows the header image in a preview window when the path is non-empty and names an
            // existing asset; otherwise nothing happens.
            view.generateHeaderPreview += (sender, e) =>
                {
                    if (view.PathToHeader != null && view.PathToHeader != string.Empty && SingletonManager.Project.AssetsExist(view.PathToHeader))
                    {
                        Stream imgStream = SingletonManager.Project.GetFileFromAssets(view.PathToHeader);
                        if (imgStream != null)
                        {
                            Image img = Image.FromStream(imgStream);
                            IImagePreviewView imagePreview = new ImagePreviewView();
                            imagePreview.Run(img as Bitmap);
                            // The image and stream are disposed only after the preview's Run call
                            // returns.
                            img.Dispose();
                            imgStream.Dispose();
                        }

                    }
                };
            // Draws a stock layout picture matching the current settings onto a new bitmap of the
            // requested size.
            view.refreshPreview += (sender, e) =>
                {
                    string headerEnable = "no";
                    string leftMenuEnable = "no";
                    // Panel count suffix: 1 by default, 2 with the center panel, and 3 with the
                    // right panel, which takes priority because it is checked last.
                    string rightElement = "1";                    

                    if (SingletonManager.Project.global.leftsubmenu.EnableThis)
                    {
                        leftMenuEnable = "yes";
                    }
                    if (view.HeaderEnable)
                    {
                        headerEnable = "yes";
                    }
                    if (view.CenterPanelEnable)
                    {
                        rightElement = "2";
                    }
                    if (view.RightPanelEnable)
                    {
                        rightElement = "3";
                    }

                    // e.g. header on, left submenu off and only the center panel enabled give
                    // "headeryesmenuno2".
                    string nameResource = string.Format("header{0}menu{1}{2}", headerEnable, leftMenuEnable, rightElement);

                    // The bitmap is handed to the caller through the event args and is not
                    // disposed here.
                    e.Bitmap = new Bitmap(e.Size.X, e.Size.Y);

                    Graphics graph = Graphics.FromImage(e.Bitmap);

                    System.Resources.ResourceManager resourceManager = Resources.ResourceManager;
                    Image imgG = resourceManager.GetObject(nameResource) as Image;
                    // The stock image is drawn at its own size from the top-left corner, so any
                    // part larger than the requested size is cut off.
                    graph.DrawImage(imgG, new Point(0, 0));
                    graph.Dispose();
                    
                };
            // Blocks until the form closes; FormClosing has already validated an accepted result.
            if ((view as Form).ShowDialog() == DialogResult.OK)
            {
                _subpage.name = view.PageName;
                _subpage.pageheader.EnableThis = view.HeaderEnable;
                _subpage.pageheader.value = view.PathToHeader;
                // Stored back as 1 or 0, the same integer form read when the dialog opened.
                _subpage.footermenu = view.ShowInFooter ? 1 : 0;

                if (_subpage.Panels == null)
                {
                    _subpage.Panels = new ArrayList();
                }
                // With the left panel disabled, an existing first entry keeps its old size and
                // type.
                if (view.LeftPanelEnable)
                {
                    if (_subpage.Panels.Count < 1)
                    {
                        _subpage.Panels.Add(new panel());
                    }
                    (_subpage.Panels[0] as panel).size = view.LeftPanelSize;
                    (_subpage.Panels[0] as panel).type = view.LeftPanelType;
                }
                if (view.CenterPanelEnable)
                {
                    while (_subpage.Panels.Count < 2)
                    {
                        _subpage.Panels.Add(new panel());
                    }

                    // Reading the value and writing it back after changing size and type leaves
                    // the panel's content link unchanged.
                    string currentValue = (_subpage.Panels[1] as panel).value;

                    (_subpage.Panels[1] as panel).size = view.CenterPanelSize;
                    (_subpage.Panels[1] as panel).type = view.CenterPanelType;
                    (_subpage.Panels[1] as panel).value = currentValue;
                }
                else
                {
                    // Without a center panel there is no right panel either, so every panel
                    // after the first goes.
                    while (_subpage.Panels.Count > 1)
                    {
                        _subpage.Panels.RemoveAt(1);
                    }
                }
                // Runs after the center block, so with the center panel off the list already has
                // at most one entry.
                if (view.RightPanelEnable)
                {
                    while (_subpage.Panels.Count < 3)
                    {
                        _subpage.Panels.Add(new panel());
                    }
                    string currentValue = (_subpage.Panels[2] as panel).value;
                    (_subpage.Panels[2] as panel).size = view.RightPanelSize;
                    (_subpage.Panels[2] as panel).type = view.RightPanelType;
                    (_subpage.Panels[2] as panel).value = currentValue;
                }
                else
                {
                    // Only the third entry is dropped, so the first two keep their content links.
                    if (_subpage.Panels.Count > 2)
                    {
                        _subpage.Panels.RemoveAt(2);
                    }
                }

                _subpage.seoreference = view.SEOReference;
                _subpage.seotitle = view.SEOTitle;

                
                
                // All view values have been copied into _subpage by this point.
                return true;
            }
            
            
            // The view's values are discarded, but content links set through the panel events
            // during the dialog stay on the subpage's Panels.
            return false;
        }
    }
    /// <summary>
    /// Event data naming which panel an event is about: left, center or right.
    /// </summary>
    public class EditingPanelEventArgs : EventArgs
    {
        public EditingPanel editingPanel { get; set; }
    }
}
