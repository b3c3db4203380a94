/*
 * Binds a view that shows a panel content file name stored on a site model object, and wires three
 * handlers to it. Direct edits write the new value back to the property. editContent opens the
 * file named by the object's "value" property in the modal editor and saves it on success; if the
 * project has no such file, one is first created from a template or empty. addReference lets the
 * user pick an existing content file for the object's "type" from a list.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ManageProject.Helpers;
using ManageProject.Editors.ModalEditor;
using ValroRo.SiteModel;
using ValroRo.SiteModel.pages.xml;

namespace ManageProject.Editors.UI.LinkToXMLEditor
{
    public class LinkToXMLEditorController : BaseEditorController
    {
        public LinkToXMLEditorController(BaseXMLClass _obj, string _propertyName)
        {
            view = new LinkToXMLEditorView();
            (view as ILinkToXMLEditorView).Value = ReflectionHelper.GetValueOfProperty(_obj, _propertyName)?.ToString();
            view.Caption = ReflectionHelper.GetPropertyCaption(_obj, _propertyName);
            (view as ILinkToXMLEditorView).propertyValueChanged += (sender, e) =>
                {
                    ReflectionHelper.ChangeObjectProperty(_obj, _propertyName, e.NewValue);
                };

            // Declared outside the handler and captured by it. Each run assigns it before reading
            // it, so nothing carries over between runs.
            ValroRo.SiteModel.BaseXMLClass panelContent;
            (view as ILinkToXMLEditorView).editContent += (sender, e) =>
                {
                    // These two property names are fixed and do not depend on _propertyName.
                    // "type" must hold a PanelType, because it is cast to one below.
                    object type = ReflectionHelper.GetValueOfProperty(_obj, "type");
                    object fileName = ReflectionHelper.GetValueOfProperty(_obj, "value");
                    // A null or non-string value counts as an empty file name, and that empty name
                    // then goes through the existence check.
                    if (!(fileName is string))
                    {
                        fileName = "";
                    }
                    if (fileName is string)
                    {
                        if (!SingletonManager.Project.PanelContentFileExists(fileName.ToString()))
                        {
                            // Yes creates a content file from the type's template, No creates an
                            // empty one, and Cancel leaves everything as it was. Either create
                            // call supplies the new file name.
                            DialogResult dr = System.Windows.Forms.MessageBox.Show("File with content not found. Do you want create new by template? Press YES for create by template, Press NO for create empty content file.", 
                                                                                   "Question", 
                                                                                   MessageBoxButtons.YesNoCancel, 
                                                                                   MessageBoxIcon.Question);
                            if (dr == DialogResult.Cancel) return;
                            if (dr == DialogResult.Yes)
                            {
                                try
                                {
                                    fileName = SingletonManager.Project.CreateFishPanelContent((PanelType)type);
                                }
                                catch (System.IO.FileNotFoundException ex)
                                {
                                    System.Windows.Forms.MessageBox.Show(ex.ToString(),
                                                                         "Error",
                                                                         MessageBoxButtons.OK,
                                                                         MessageBoxIcon.Error);
                                    return;
                                }
                            }
                            else
                            {
                                fileName = SingletonManager.Project.CreateEmptyPanelContent((PanelType)type);
                            }
                        }
                        panelContent = SingletonManager.Project.LoadPanelContent((PanelType)type, fileName.ToString());
                        // A null load result ends the handler without opening an editor.
                        if (panelContent != null)
                        {
                            ModalEditorController modalEdit = new ModalEditorController();
                            if (modalEdit.Edit(panelContent))
                            {
                                // Saving and updating the view happen only when the modal edit
                                // reports success, so the view then shows the file name actually
                                // used, which may be a newly created one.
                                SingletonManager.Project.SavePanelContent(panelContent, fileName.ToString());
                                (view as ILinkToXMLEditorView).Value = fileName.ToString();
                            }
                        }
                    }
                };
            (view as ILinkToXMLEditorView).addReference += (sender, e) =>
                {
                    XMLReferenceEditor.XMLReferenceEditorView dialog = new XMLReferenceEditor.XMLReferenceEditorView();
                    object type = ReflectionHelper.GetValueOfProperty(_obj, "type");
                    // The project is asked for the content files of the object's panel type.
                    List<string> filesData = SingletonManager.Project.GetContentFiles((ValroRo.SiteModel.PanelType)type);
                    dialog.dataSource = filesData;
                    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        (view as ILinkToXMLEditorView).Value = dialog.fileName;
                    }
                    dialog.Dispose();
                };
        }
    }
}
