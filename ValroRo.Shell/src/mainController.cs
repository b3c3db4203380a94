/*
 * Connects a host form to its plugins. The container's Tag records the open plugin: a button click
 * sets it and opens the plugin with the hardware id and serial read once at construction, and a
 * plugin closing clears it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ValroRo.PluginBase;
using ValroRo.Shell.HWRoutine;

namespace ValroRo.Shell
{
    public partial class mainController<ViewType>
        where ViewType : Form, IPluginHost
    {
        public mainController(ViewType view)
        {
            View = view;
            plugins = new List<IPlugin>();
            hardwareId = HWHelper.OneLineOctets;
            serialNumber = Properties.Settings.Default.SerialNumber;

            View.HostLoad += View_HostLoad;
            View.HostClosing += View_HostClosing;
            View.PluginButtonClick += View_PluginButtonClick;
            (View as mainForm).newsRead += mainController_newsRead;
        }

        private void View_PluginButtonClick(object sender, PluginButtonClickEventArgs e)
        {
            IPlugin current = View.PluginContainer.Tag as IPlugin;
            if (current != null && e.Plugin.NeedClosePreviousPlugin)
            {
                // A current plugin that refuses to close keeps its place, and the new one is not
                // opened.
                if (!current.Close()) return;
            }
            View.PluginContainer.Tag = e.Plugin;
            e.Plugin.Open(hardwareId, serialNumber, View.PluginContainer);
        }

        private void p_pluginClosing(object sender, System.EventArgs e)
        {
            // Clearing Tag as well means the next click finds no current plugin to close.
            View.PluginContainer.Controls.Clear();
            View.PluginContainer.Tag = null;
        }
    }
}
