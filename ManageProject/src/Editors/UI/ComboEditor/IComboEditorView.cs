/*
 * Combo editor view: an untyped selected Value plus a write-only list of DisplayValue entries to
 * choose from.
 */
using System.Collections.Generic;
using ManageProject.Helpers;

namespace ManageProject.Editors.UI.ComboEditor
{
    public interface IComboEditorView: IEditorView
    {
        object Value { get; set; }
        List<DisplayValue<object>> Datasource { set; }
    }
}
