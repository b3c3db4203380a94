/*
 * Modal dialog contract for picking several files under a FileMask. ShowDialog returns the
 * DialogResult, while SelectedFiles, the autogenerate flag and the thumb width and height carry
 * the choices.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace ManageProject.Editors.UI.ListEditor
{
    public interface IMuliuploadView
    {
        DialogResult ShowDialog();
        string FileMask { set; }
        List<string> SelectedFiles { get;}
        bool AutogenerateThumb { get; }
        int ThumbWidth { get; set; }
        int ThumbHeight { get; set; }
        bool EnableThumb { set; }
    }
}
