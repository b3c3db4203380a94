using System;
using System.Windows.Forms;

namespace ValroRo.UICore.ProcessViews2.ProcessView
{
    /// <summary>
    /// Modal task window with a caption and a progress bar from 0 to 100.
    /// </summary>
    public class ProcessView : ValroRo.UICore.ProcessViews2.MarqueeView.MarqueeView, IProcessView
    {
        public ProcessView()
        {
            marqueeTimer.Stop();
        }

        public int Progress
        {
            set { progressBar.Value = Math.Max(0, Math.Min(100, value)); }
        }
    }
}
