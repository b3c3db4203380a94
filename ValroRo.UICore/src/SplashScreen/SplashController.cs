using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValroRo.UICore.SplashScreen
{
    /// <summary>
    /// Shows a small borderless window while the shell starts. The window is shown non-modally
    /// on the calling thread (a second UI thread is not safe under Mono) and painted at once;
    /// CloseSplash closes it and may be called any number of times.
    /// </summary>
    public static class SplashController
    {
        private static Form splash;

        public static void ShowSplash()
        {
            if (splash != null)
            {
                return;
            }
            splash = new Form()
            {
                Name = "SplashForm",
                Text = "Fancy",
                FormBorderStyle = FormBorderStyle.None,
                StartPosition = FormStartPosition.CenterScreen,
                ShowInTaskbar = false,
                ClientSize = new Size(360, 160),
                BackColor = Color.FromArgb(45, 45, 48),
                ForeColor = Color.White
            };
            splash.Controls.Add(new Label() { Name = "labelLoading", Text = "Loading...", Dock = DockStyle.Bottom, Height = 40, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(FontFamily.GenericSansSerif, 10f) });
            splash.Controls.Add(new Label() { Name = "labelTitle", Text = "Fancy", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(FontFamily.GenericSansSerif, 28f, FontStyle.Bold) });
            splash.Show();
            splash.Refresh();
            Application.DoEvents();
        }

        public static void CloseSplash()
        {
            if (splash == null)
            {
                return;
            }
            splash.Close();
            splash.Dispose();
            splash = null;
        }
    }
}
