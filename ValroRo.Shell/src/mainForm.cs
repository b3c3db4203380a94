using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Alerter;
using ValroRo.PluginBase;

namespace ValroRo.Shell
{
    /// <summary>
    /// Main window: a button for each plugin on the left, the open plugin on the right
    /// </summary>
    public class mainForm : Form, IPluginHost
    {
        private FlowLayoutPanel buttonPanel;
        private Panel pluginContainer;
        private AlertControl alertControl;

        public event EventHandler<EventArgs> HostLoad;
        public event EventHandler<FormClosingEventArgs> HostClosing;
        public event EventHandler<PluginButtonClickEventArgs> PluginButtonClick;
        /// <summary>
        /// A news alert was clicked
        /// </summary>
        public event EventHandler<NewsWasReadEventArg> newsRead;

        public mainForm()
        {
            Text = "Fancy";
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(1100, 760);
            MinimumSize = new Size(640, 480);

            pluginContainer = new Panel { Dock = DockStyle.Fill };
            buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Left, Width = 124, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true, Padding = new Padding(4) };
            Controls.Add(pluginContainer);
            Controls.Add(buttonPanel);

            alertControl = new AlertControl();
            alertControl.AlertClick += (sender, e) =>
            {
                newsRead?.Invoke(this, new NewsWasReadEventArg { id = e.Info.Tag is int ? (int)e.Info.Tag : -1 });
            };
            // news may be downloaded before the window shows: they are invoked onto this handle
            CreateHandle();
        }

        public string HostVersion { get { return "1.0.0"; } }

        public Control PluginContainer { get { return pluginContainer; } }

        public bool Register(IPlugin _plugin)
        {
            Button button = new Button
            {
                Text = _plugin.buttonCaption,
                Image = _plugin.largeImage,
                TextImageRelation = TextImageRelation.ImageAboveText,
                Size = new Size(112, 96),
                Tag = _plugin
            };
            button.Click += (sender, e) =>
            {
                PluginButtonClick?.Invoke(this, new PluginButtonClickEventArgs { Plugin = _plugin, PluginContainer = pluginContainer });
            };
            buttonPanel.Controls.Add(button);
            return true;
        }

        public void ShowNews(AlertInfo info)
        {
            alertControl.Show(this, info);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            HostLoad?.Invoke(this, e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            HostClosing?.Invoke(this, e);
            base.OnFormClosing(e);
        }
    }
}
