using System;

namespace ValroRo.UICore.ProcessViews2
{
    /// <summary>
    /// A window that shows a caption and a moving bar while a task of unknown length runs.
    /// </summary>
    public interface IMarqueeView : IDisposable
    {
        string Caption { set; }
        bool CanselButtonVisible { set; }
    }
}
