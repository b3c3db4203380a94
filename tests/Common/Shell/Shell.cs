using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValroRo.Shell;

static partial class Ui
{
    /// <summary>
    /// The shell's window made by its controller behind the licence (no Run), shown, with a fresh
    /// plugin folder of its own (XDG_CONFIG_HOME while it loads them) holding only the given plugins.
    /// </summary>
    public static string PluginFolder;

    public static mainForm Shell(params Assembly[] plugins)
    {
        string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Site.NewFolder());
        PluginFolder = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Fancy", "Plugins")).FullName;
        foreach (Assembly plugin in plugins)
            File.Copy(plugin.Location, Path.Combine(PluginFolder, plugin.GetName().Name + ".DLL"));
        mainForm form = new mainForm();
        new mainController<mainForm>(form);
        form.Show();
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
        return form;
    }

    /// <summary>The shell's plugin buttons, in order.</summary>
    public static Button[] Buttons(mainForm form)
    {
        return form.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().ToArray();
    }
}
