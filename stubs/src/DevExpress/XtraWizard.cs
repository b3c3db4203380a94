// Stands in for DevExpress.XtraWizard, which can't be had here: a wizard of pages with Back, Next/Finish and
// Cancel buttons, drawn with plain Windows Forms. Next and Back go to the next/previous page of Pages
// unless a SelectedPageChanging handler picks another page or cancels; Finish and Cancel close the form
// holding the wizard with DialogResult.OK and DialogResult.Cancel.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraWizard
{
    public enum Direction { Forward, Backward }

    public class BaseWizardPage : Panel
    {
        /// <summary>Interior pages get the wizard's header band; welcome and completion pages draw their own text.</summary>
        internal virtual bool Interior { get { return false; } }

        protected void DrawTexts(Graphics g, string title, params string[] lines)
        {
            int y = 0;
            using (Font big = new Font(Font.FontFamily, 16f, FontStyle.Bold))
            {
                Size s = TextRenderer.MeasureText(g, title, big, new Size(Width, int.MaxValue), TextFormatFlags.WordBreak);
                TextRenderer.DrawText(g, title, big, new Rectangle(0, y, Width, s.Height), ForeColor, TextFormatFlags.WordBreak);
                y += s.Height + 24;
            }
            foreach (string line in lines)
            {
                if (string.IsNullOrEmpty(line)) continue;
                Size s = TextRenderer.MeasureText(g, line, Font, new Size(Width, int.MaxValue), TextFormatFlags.WordBreak);
                TextRenderer.DrawText(g, line, Font, new Rectangle(0, y, Width, s.Height), ForeColor, TextFormatFlags.WordBreak);
                y += s.Height + 16;
            }
        }

        protected string Title
        {
            get { return !string.IsNullOrEmpty(Text) ? Text : Parent?.Text; }
        }
    }

    public class WizardPage : BaseWizardPage
    {
        private string descriptionText;

        internal override bool Interior { get { return true; } }

        public string DescriptionText
        {
            get { return descriptionText; }
            set { descriptionText = value; Parent?.Invalidate(); }
        }
    }

    public class WelcomeWizardPage : BaseWizardPage
    {
        private string introductionText;

        public string IntroductionText
        {
            get { return introductionText; }
            set { introductionText = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawTexts(e.Graphics, Title, introductionText, "To continue, click Next.");
        }
    }

    public class CompletionWizardPage : BaseWizardPage
    {
        private string finishText;
        private string proceedText = "To close this wizard, click Finish.";

        public string FinishText
        {
            get { return finishText; }
            set { finishText = value; Invalidate(); }
        }

        public string ProceedText
        {
            get { return proceedText; }
            set { proceedText = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawTexts(e.Graphics, Title, finishText, proceedText);
        }
    }

    public class WizardPageCollection : List<BaseWizardPage>
    {
    }

    public class WizardPageChangingEventArgs : EventArgs
    {
        internal WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction)
        {
            PrevPage = prevPage;
            Page = page;
            Direction = direction;
        }

        public bool Cancel { get; set; }
        public Direction Direction { get; }
        public BaseWizardPage Page { get; set; }
        public BaseWizardPage PrevPage { get; }
    }

    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);

    public class WizardPageChangedEventArgs : EventArgs
    {
        internal WizardPageChangedEventArgs(BaseWizardPage page)
        {
            Page = page;
        }

        public BaseWizardPage Page { get; }
    }

    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);

    public class WizardControl : Control, ISupportInitialize
    {
        private const int HeaderHeight = 64, ButtonBarHeight = 48, SideBandWidth = 164;
        private readonly Button btnBack = new Button { Text = "< Back" };
        private readonly Button btnNext = new Button { Text = "Next >" };
        private readonly Button btnCancel = new Button { Text = "Cancel" };
        private BaseWizardPage current;

        public WizardControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            Dock = DockStyle.Fill;
            btnBack.Click += (s, e) => Go(Direction.Backward);
            // Finish and Cancel close the form without raising FinishClick or CancelClick first,
            // unlike DevExpress, whose WizardControl raises those events.
            btnNext.Click += (s, e) => { if (current is CompletionWizardPage) CloseForm(DialogResult.OK); else Go(Direction.Forward); };
            btnCancel.Click += (s, e) => CloseForm(DialogResult.Cancel);
            Controls.AddRange(new Control[] { btnBack, btnNext, btnCancel });
        }

        public WizardPageCollection Pages { get; } = new WizardPageCollection();

        public event WizardPageChangingEventHandler SelectedPageChanging;
        public event WizardPageChangedEventHandler SelectedPageChanged;

        private void Go(Direction direction)
        {
            int index = Pages.IndexOf(current) + (direction == Direction.Forward ? 1 : -1);
            if (index < 0 || index >= Pages.Count) return;
            WizardPageChangingEventArgs e = new WizardPageChangingEventArgs(current, Pages[index], direction);
            SelectedPageChanging?.Invoke(this, e);
            if (e.Cancel || e.Page == null) return;
            ShowPage(e.Page);
            SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(e.Page));
        }

        private void CloseForm(DialogResult result)
        {
            Form form = FindForm();
            if (form == null) return;
            form.DialogResult = result;
            if (!form.Modal) form.Close();
        }

        private void ShowPage(BaseWizardPage page)
        {
            current = page;
            foreach (BaseWizardPage p in Pages) p.Visible = p == page;
            int index = Pages.IndexOf(page);
            btnBack.Enabled = index > 0;
            btnNext.Text = page is CompletionWizardPage ? "Finish" : "Next >";
            btnNext.Enabled = page is CompletionWizardPage || index < Pages.Count - 1;
            PerformLayout();
            Invalidate();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (current == null && Pages.Count > 0) ShowPage(Pages[0]);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int w = ClientSize.Width, h = ClientSize.Height, by = h - ButtonBarHeight + (ButtonBarHeight - 28) / 2;
            btnCancel.SetBounds(w - 12 - 90, by, 90, 28);
            btnNext.SetBounds(w - 12 - 2 * 90 - 12, by, 90, 28);
            btnBack.SetBounds(w - 12 - 3 * 90 - 14, by, 90, 28);
            if (current == null) return;
            if (current.Interior)
                current.SetBounds(16, HeaderHeight + 12, Math.Max(0, w - 32), Math.Max(0, h - HeaderHeight - ButtonBarHeight - 24));
            else
                current.SetBounds(SideBandWidth + 16, 16, Math.Max(0, w - SideBandWidth - 32), Math.Max(0, h - ButtonBarHeight - 32));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int w = ClientSize.Width, h = ClientSize.Height;
            g.Clear(SystemColors.Control);
            g.DrawLine(SystemPens.ControlDark, 0, h - ButtonBarHeight, w, h - ButtonBarHeight);
            if (current == null) return;
            if (current.Interior)
            {
                WizardPage page = (WizardPage)current;
                g.FillRectangle(SystemBrushes.Window, 0, 0, w, HeaderHeight);
                g.DrawLine(SystemPens.ControlDark, 0, HeaderHeight, w, HeaderHeight);
                using (Font bold = new Font(Font, FontStyle.Bold))
                    TextRenderer.DrawText(g, page.Text, bold, new Point(16, 12), SystemColors.WindowText);
                TextRenderer.DrawText(g, page.DescriptionText, Font, new Rectangle(32, 32, w - 48, HeaderHeight - 32),
                    SystemColors.WindowText, TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
            }
            else
            {
                g.FillRectangle(SystemBrushes.ActiveCaption, 0, 0, SideBandWidth, h - ButtonBarHeight);
            }
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit()
        {
            if (current == null && Pages.Count > 0) ShowPage(Pages[0]);
        }
    }
}
