// Stand-in for Windows Media Player's ActiveX control (AxWMPLib.AxWindowsMediaPlayer), which cannot be had
// here. It has the members the Media library plugin calls: setting URL opens that file and starts it,
// Ctlcontrols.play()/stop() start and stop it. Nothing is decoded or sounded: status tells what it plays
// (or why it cannot), and the control paints that text.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Control
    {
        private string url = "";
        private string statusText = "Ready";

        public AxWindowsMediaPlayer()
        {
            Ctlcontrols = new WMPControls(this);
            BackColor = Color.Black;
            ForeColor = Color.White;
        }

        public WMPControls Ctlcontrols { get; private set; }

        /// <summary>The file played; setting it starts it.</summary>
        public string URL
        {
            get { return url; }
            set
            {
                url = value ?? "";
                Ctlcontrols.play();
            }
        }

        /// <summary>"Playing: name (N bytes)", "Stopped", or the reason the file could not be opened.</summary>
        public string status
        {
            get { return statusText; }
        }

        internal void SetStatus(string value)
        {
            statusText = value;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, statusText, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }

    public class WMPControls
    {
        private readonly AxWindowsMediaPlayer player;

        internal WMPControls(AxWindowsMediaPlayer player)
        {
            this.player = player;
        }

        public void play()
        {
            if (player.URL == "")
                return;
            try
            {
                using (FileStream media = File.OpenRead(player.URL))
                {
                    player.SetStatus(string.Format("Playing: {0} ({1} bytes)", Path.GetFileName(player.URL), media.Length));
                }
            }
            catch (Exception error)
            {
                player.SetStatus(string.Format("Cannot play {0}: {1}", player.URL, error.Message));
            }
        }

        public void stop()
        {
            player.SetStatus("Stopped");
        }
    }
}
