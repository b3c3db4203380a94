using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValroRo.UICore.ProcessViews2.MarqueeView
{
    /// <summary>
    /// Modal task window with a caption and a moving bar. The caller starts the task, shows the
    /// window with ShowDialog and closes it through Invoke from the task's callbacks.
    /// </summary>
    public class MarqueeView : Form, IMarqueeView
    {
        protected Label labelCaption;
        protected ProgressBar progressBar;
        protected Button buttonCancel;
        protected Timer marqueeTimer;

        public event EventHandler cancel;

        public MarqueeView()
        {
            this.Text = "Please wait";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(400, 110);

            labelCaption = new Label() { Name = "labelCaption", AutoEllipsis = true, Location = new Point(12, 12), Size = new Size(376, 20) };
            progressBar = new ProgressBar() { Name = "progressBar", Location = new Point(12, 38), Size = new Size(376, 22) };
            buttonCancel = new Button() { Name = "buttonCancel", Text = "Cancel", Location = new Point(313, 72), Size = new Size(75, 26), Visible = false };
            buttonCancel.Click += delegate(object sender, EventArgs e)
                {
                    buttonCancel.Enabled = false;
                    EventHandler copy = cancel;
                    if (copy != null)
                    {
                        copy(this, EventArgs.Empty);
                    }
                };
            this.Controls.AddRange(new Control[] { labelCaption, progressBar, buttonCancel });
            // Mono draws no ProgressBarStyle.Marquee, so the bar is moved by a timer: it fills
            // and starts again while the dialog is open.
            marqueeTimer = new Timer() { Interval = 40 };
            marqueeTimer.Tick += delegate { progressBar.Value = (progressBar.Value + 2) % 102; };
            marqueeTimer.Start();

            // The task is started before ShowDialog and may report from another thread at once:
            // the handle is made here so that its Invoke calls wait for the dialog's loop
            // instead of failing.
            this.CreateHandle();
        }

        public string Caption
        {
            set { labelCaption.Text = value; }
        }

        public bool CanselButtonVisible
        {
            set { buttonCancel.Visible = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                marqueeTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
