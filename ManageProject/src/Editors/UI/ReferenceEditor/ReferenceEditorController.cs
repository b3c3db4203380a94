/*
 * Binds a link property of a model object to a reference editor view. The current value is read
 * through reflection into the view, and each change is written back to the object. When the view
 * asks for a choice, the controller lists the project's pages and subpages in a dialog. The view
 * owns the text and raises the request; the controller supplies the candidates and the picked
 * reference.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ManageProject.Helpers;
using ValroRo.SiteModel;
using ValroRo.SiteModel.pages.xml;

namespace ManageProject.Editors.UI.ReferenceEditor
{
    /// <summary>
    /// Edits a link property; the link can be typed or picked from the project's page and
    /// subpage references.
    /// </summary>
    public class ReferenceEditorController : BaseEditorController
    {
        public ReferenceEditorController(BaseXMLClass _obj, string _propertyName)
        {
            view = new referenceEditorView();
            object value = ReflectionHelper.GetValueOfProperty(_obj, _propertyName);
            (view as IReferenceEditorView).Value = value != null ? value.ToString() : "";
            view.Caption = ReflectionHelper.GetPropertyCaption(_obj, _propertyName);
            // Every text change, typed or picked, goes straight into the object's property; there
            // is no separate commit step.
            view.propertyValueChanged += (sender, e) =>
                {
                    ReflectionHelper.ChangeObjectProperty(_obj, _propertyName, e.NewValue);
                };
            (view as IReferenceEditorView).chooseReference += (sender, e) =>
                {
                    List<DisplayValue<object>> references = new List<DisplayValue<object>>();
                    foreach (page _page in SingletonManager.Project.pages.Pages)
                    {
                        references.Add(new DisplayValue<object> { Display = string.Format("{0} ({1})", _page.name, _page.reference), Value = _page.reference });
                        foreach (subpage _subpage in _page.SubPages)
                        {
                            // Subpages follow their page and are indented by four spaces, so the
                            // flat list reads as a tree; the stored value is the plain reference.
                            references.Add(new DisplayValue<object> { Display = string.Format("    {0} ({1})", _subpage.name, _subpage.reference), Value = _subpage.reference });
                        }
                    }
                    using (ChooseItemView dialog = new ChooseItemView { Text = "Choose page" })
                    {
                        dialog.Datasource = references;
                        // Cancel is set both when the dialog is not confirmed and when nothing is
                        // selected, so the view keeps its text in either case.
                        e.Cancel = dialog.ShowDialog() != DialogResult.OK || dialog.SelectedValue == null;
                        if (!e.Cancel)
                        {
                            e.Reference = dialog.SelectedValue.ToString();
                        }
                    }
                };
        }
    }
}
