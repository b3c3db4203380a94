/*
 * Starts the shell: a named mutex allows one instance, then the splash is shown, DevExpress skins
 * are applied and the main form is handed to mainController.Run. Run checks the stored serial
 * against this machine through HWHelper and loops on the registration dialog until a valid serial
 * is saved or the user cancels, then subscribes to news downloads, starts them and shows the main
 * form modally. View_HostLoad prepares the plugin folders, loads IPlugin types from DLLs there,
 * sorts them and registers them with the view. News alerts go through Invoke when raised off the
 * UI thread. An exception escaping controller creation or Run is shown in an ErrorView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValroRo.UICore;
using ValroRo.UICore.MessageWindows;
using ValroRo.UICore.SplashScreen;
using ValroRo.Shell.HWRoutine;
using System.IO;
using System.Threading;
using ValroRo.PluginBase;
using ValroRo.BusinessObjectsApplication;
using ValroRo.BusinessObjectsApplication.newsmodule;
using DevExpress.XtraBars.Alerter;

namespace ValroRo.Shell
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            //allow only one instance
            bool runAppIstanceCreated;
            // The creation flag is false when a mutex with this name already exists, meaning
            // another instance holds it.
            Mutex appInstance = new Mutex(true, "Fancy", out runAppIstanceCreated);

            if (!runAppIstanceCreated)
            {
                MessageBox.Show("Another instance is already running.");
                return;
            }
            SplashController.ShowSplash();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            DevExpress.UserSkins.BonusSkins.Register();
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle("Dark Side");
            DevExpress.Skins.SkinManager.EnableFormSkins();
            DevExpress.LookAndFeel.LookAndFeelHelper.ForceDefaultLookAndFeelChanged();


            // Created outside the try, so an exception from the form's constructor is not shown in
            // ErrorView.
            var f = new mainForm();
            try
            {
                mainController<mainForm> ctrl = new mainController<mainForm>(f);
                ctrl.Run();

                // Keeps the mutex referenced until Run returns, so it cannot be collected and
                // released while the app is open.
                GC.KeepAlive(appInstance);


            }
            catch (Exception error)
            {
                
                // Reached by exceptions from the controller constructor or Run, including WMI
                // failures inside ValidSN.
                IErrorView view = new ErrorView();
                view.ShortMessage = "Runtime error";
                view.FullMessage = error.ToString();
                view.Run();
  
            }
        }
    }

    public partial class mainController<ViewType>
        where ViewType : Form, IPluginHost
    {
        /// <summary>
        /// Ignores negative ids. Otherwise marks the item read and, if another unread item exists,
        /// shows it as an alert whose Tag holds its id, switching to the UI thread through Invoke
        /// when needed.
        /// </summary>
        private void mainController_newsRead(object sender, NewsWasReadEventArg e)
        {
            if (e.id >= 0)
            {
                ApplicationSettingsManager.MarkNewsAsRead(e.id);
                newsbanditem nb = ApplicationSettingsManager.NextUnreadedNews;
                if (nb != null) 
                {
                    // Caption is the short date and the item name separated by a space; text is
                    // the news URL.
                    AlertInfo info = new AlertInfo(string.Format("{0} {1}", nb.Date.ToShortDateString(), nb.name),
                    nb.newsurl, nb.Image);
                    info.Tag = nb.id;
                    if (View.InvokeRequired)
                    {
                        View.Invoke(new System.Windows.Forms.MethodInvoker(delegate { (View as mainForm).ShowNews(info); }));                            
                    }
                    else
                        (View as mainForm).ShowNews(info);
                }
            }
        }

        /// <summary>
        /// Cuts the assembly full name down to the text from the last "Version" up to the next
        /// comma, so the result keeps the "Version=" prefix.
        /// </summary>
        private string GetCurrVersion()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            string version = assembly.FullName;
            version = version.Remove(0, version.LastIndexOf("Version"));
            version = version.Remove(version.IndexOf(','));
            return version;
        }

        /// <summary>
        /// Asks the plugin stored in PluginContainer.Tag to close and cancels form closing if it
        /// refuses; with no plugin there, closing proceeds.
        /// </summary>
        private void View_HostClosing(object sender, FormClosingEventArgs e)
        {
            IPlugin plugin = View.PluginContainer.Tag as IPlugin;
            if (plugin != null) 
            {
                e.Cancel = !plugin.Close();
            }
        }

        public void Run()
        {
            #region registration
            // A valid stored serial skips registration entirely.
            if (!HWHelper.ValidSN(serialNumber))
            {
                using (UnregisteredNotificationForm unr = new UnregisteredNotificationForm()) 
                {
                    // The dialog shows this hardware id so the user can obtain a serial for it.
                    unr.regCode = this.hardwareId;
                    unr.RegistrationUrl = $@"{"http://app-registration.example/app/register.php"}";
                    // Repeats until an entered serial validates or the dialog returns anything but
                    // OK.
                    while (true)
                    {
                        SplashController.CloseSplash();
                        unr.Activate();
                        if (unr.ShowDialog() == DialogResult.OK)
                        {
                            string sn = unr.SNCode;
                            if (HWHelper.ValidSN(sn))
                            {
                                // Only the saved setting changes; the serialNumber field keeps its
                                // old value.
                                Properties.Settings.Default.SerialNumber = sn;
                                Properties.Settings.Default.Save();
                                MessageBox.Show("Thank you for registration!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            }
                            else
                            {
                                MessageBox.Show("Serial number not valid, please try again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                continue;
                            }
                        }
                        else
                        {
                            // Skips news setup and ShowDialog, so Main returns and the application
                            // exits.
                            return;
                        }
                    }
                }
            }
            
            #endregion

            // Errors are logged, not thrown, because the handler runs on whichever thread raises
            // the event.
            ApplicationSettingsManager.NewsDownloaded += (sender, e) =>
            {
                try
                {
                    newsbanditem nb = ApplicationSettingsManager.NextUnreadedNews;
                    if (nb != null)
                    {
                        AlertInfo info = new AlertInfo(string.Format("{0} {1}", nb.Date.ToShortDateString(), nb.name),
                        nb.newsurl, nb.Image);
                        info.Tag = nb.id;
                        if (View.InvokeRequired)
                        {
                            View.Invoke(new System.Windows.Forms.MethodInvoker(delegate { (View as mainForm).ShowNews(info); }));
                        }
                    }
                }
                catch (Exception error) { logger.AddLine($@"Error. MainControler->NewsDownloaded: {error.ToString()} "); }
            };
            // Subscribed before starting so the first completed download is not missed.
            ApplicationSettingsManager.StartNewsDownload();
            // Blocks until the main form closes.
            View.ShowDialog();
        }

        #region vars
            ViewType View;
            /// <summary>
            /// Filled by GetPlugin and registered in View_HostLoad; must be non-null before either
            /// runs.
            /// </summary>
            List<IPlugin> plugins;
            string hardwareId;
            string serialNumber;
            string ViewCaption;
        #endregion

        #region properties

            /// <summary>
            /// All shell folders sit under the user's roaming AppData in "Fancy".
            /// </summary>
            string TemporaryFolder {get {return $@"{AppDataFolder}\Fancy\Temp";}}
            string AppPath {get {return Application.StartupPath;}}
            string AppDataFolder {get {return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);}}
            string PluginPath { get { return $@"{AppDataFolder}\Fancy\Plugins"; } }
            string PluginTmpPath { get { return $@"{PluginPath}\Tmp"; } }
        #endregion
    
        /// <summary>
        /// Deletes the plugin temp folder recursively and recreates it empty, then loads every DLL
        /// in the plugin folder. Plugins are sorted by PluginPositionComparer and registered in
        /// that order, each with p_pluginClosing attached.
        /// </summary>
        private void View_HostLoad(object sender, EventArgs e)
        {
            if (Directory.Exists(PluginTmpPath))
                Directory.Delete(PluginTmpPath, true);
            Directory.CreateDirectory(PluginTmpPath);
            if (!Directory.Exists(PluginPath)) Directory.CreateDirectory(PluginPath);
            logger.AddLine($@"Get plugin files");
            string[] files = Directory.GetFiles(PluginPath, "*.DLL");
            logger.AddLine($@"Get plugin files, count {files.Length}");
            if (files.Length > 0)
            {
                foreach (string fileName in files)
                {                    
                    logger.AddLine($@"Get plugin {fileName}");
                    GetPlugin(fileName);
                }
            }

            
            plugins.Sort(new PluginPositionComparer());
            foreach (IPlugin plugin in plugins)
            {
                View.Register(plugin);
                plugin.pluginClosing += new EventHandler(p_pluginClosing);
                
            }

        }

        /// <summary>
        /// Returns false only when the file is missing or its types cannot be listed; true
        /// otherwise, even when nothing was added. Adds an instance of each public, non-abstract
        /// class with a parameterless constructor that implements IPlugin and whose HostVersion
        /// equals the view's. Exceptions from LoadFile, such as for a file that is not a .NET
        /// assembly, or from a plugin constructor are not caught here.
        /// </summary>
        private bool GetPlugin(string fileName)
        {
            if (!File.Exists(fileName)) return false;
            Assembly assembly = Assembly.LoadFile(fileName);
            if (assembly != null) 
            {
                try
                {
                    foreach (Type type in assembly.GetTypes())
                    {
                        if (type.IsClass && !type.IsAbstract && !type.IsNotPublic && type.GetConstructor(Type.EmptyTypes) != null) 
                        {
                            Type[] interfaceTypes = type.GetInterfaces();
                            // GetInterfaces includes interfaces inherited from base classes, so
                            // indirect IPlugin implementers also qualify.
                            if (interfaceTypes.Contains(typeof(IPlugin)))
                            {
                                object objType = Activator.CreateInstance(type);
                                IPlugin plugin = objType as IPlugin;
                                if (plugin != null && plugin.HostVersion == View.HostVersion)
                                {
                                    logger.AddLine($@"Add plugin {plugin.PluginName}");
                                    plugins.Add(plugin);
                                }
                            }
                        }
                    }
                }
                catch (ReflectionTypeLoadException error)
                {
                    logger.AddLine($@"Plugin {fileName} not loaded: {error.Message}");
                    return false;
                }
            }
            return true;
        }

        private string GetRegistrationNumber() { return serialNumber; }
        private string GetHardwareNumber() { return hardwareId; }
    }
}
