using System.Windows.Forms;

namespace ValroRo.UICore.MessageWindows
{
    /// <summary>
    /// Error message window: a short message, the full text (e.g. a stack trace) and either an
    /// OK button or Yes/No buttons.
    /// </summary>
    public interface IErrorView
    {
        string Caption { set; }
        string ShortMessage { set; }
        string FullMessage { set; }
        bool YesNoView { set; }
        DialogResult Run();
    }
}
