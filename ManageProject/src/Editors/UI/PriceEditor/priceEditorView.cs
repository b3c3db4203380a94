namespace ManageProject.Editors.UI.PriceEditor
{
    /// <summary>
    /// A text editor that accepts only digits and one decimal point.
    /// </summary>
    public class priceEditorView : textEditorView
    {
        public priceEditorView()
        {
            textValue.KeyPress += (sender, e) =>
            {
                e.Handled = !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && !(e.KeyChar == '.' && !textValue.Text.Contains("."));
            };
        }
    }
}
