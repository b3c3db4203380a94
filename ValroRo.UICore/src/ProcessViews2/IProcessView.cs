using System;

namespace ValroRo.UICore.ProcessViews2
{
    /// <summary>
    /// A window that shows a caption and the progress (0-100) of a running task; the cancel
    /// button raises cancel.
    /// </summary>
    public interface IProcessView : IDisposable
    {
        string Caption { set; }
        int Progress { set; }
        bool CanselButtonVisible { set; }
        event EventHandler cancel;
    }
}
