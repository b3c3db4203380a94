using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using ManageProject;
using ValroRo.BusinessObjects;
using Xunit;

namespace ManageProject.Tests
{
    /// <summary>
    /// Runs every test body on one STA thread: the plugin keeps its project and editor in
    /// process-wide singletons, whose controls belong to the thread that made them.
    /// </summary>
    static class Ui
    {
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        static Ui()
        {
            Thread thread = new Thread(() => { foreach (Action action in queue.GetConsumingEnumerable()) action(); }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action body)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                queue.Add(() => { try { body(); } catch (Exception e) { error = e; } finally { done.Set(); } });
                done.Wait();
            }
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return root.Controls.Find(name, true).OfType<T>().First();
        }

        public static ProjectEditorView Editor(Control container)
        {
            return container.Controls.OfType<ProjectEditorView>().SingleOrDefault();
        }

        public static string[] Captions(ProjectEditorView editor)
        {
            return Find<TabControl>(editor, "tabs").TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();
        }

        public static void Command(ProjectEditorView editor, string name)
        {
            Find<ToolStrip>(editor, "commands").Items[name].PerformClick();
        }
    }

    /// <summary>
    /// While alive, answers the modal windows in order: a step waits until the topmost modal
    /// window is the one it matches, then acts on it. Progress windows close by themselves.
    /// </summary>
    sealed class Answers : IDisposable
    {
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        readonly Queue<Tuple<Func<Form, bool>, Action<Form>>> steps = new Queue<Tuple<Func<Form, bool>, Action<Form>>>();
        /// <summary>Texts of the message boxes answered.</summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>Captions of message and error windows no step expected (closed after 5 s).</summary>
        public readonly List<string> Unexpected = new List<string>();
        int waited;

        public Answers()
        {
            timer.Tick += delegate
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                if (top == null) return;
                if (steps.Count == 0 || !steps.Peek().Item1(top))
                {
                    if ((top.GetType().Name == "MessageBoxForm" || top is ValroRo.UICore.MessageWindows.ErrorView) && ++waited > 50)
                    {
                        waited = 0;
                        Unexpected.Add(top.Text);
                        top.Close();
                    }
                    return;
                }
                waited = 0;
                // Acts after the tick: an action may open a nested modal window, and the timer
                // does not tick again while its handler runs.
                Action<Form> act = steps.Dequeue().Item2;
                top.BeginInvoke((MethodInvoker)delegate { act(top); });
            };
            timer.Start();
        }

        public Answers On<T>(Action<T> act) where T : Form
        {
            steps.Enqueue(Tuple.Create<Func<Form, bool>, Action<Form>>(f => f is T, f => act((T)f)));
            return this;
        }

        /// <summary>A message box: keeps its text and presses the button.</summary>
        public Answers Message(string button)
        {
            steps.Enqueue(Tuple.Create<Func<Form, bool>, Action<Form>>(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                f.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            }));
            return this;
        }

        /// <summary>One of the fancy file dialogs: picks a listed file and/or types a name.</summary>
        public Answers Pick(string listed, string typed = null)
        {
            return On<ValroRo.UICore.OpenDialogVer2.FancyOpenFileDialog>(f =>
            {
                ListBox list = Ui.Find<ListBox>(f, "listFiles");
                if (listed != null) list.SelectedIndex = list.Items.IndexOf(listed);
                if (typed != null) Ui.Find<TextBox>(f, "textFileName").Text = typed;
                Ui.Find<Button>(f, "buttonOK").PerformClick();
            });
        }

        /// <summary>The system open/save file dialog: types the path and accepts.</summary>
        public Answers File(string path)
        {
            steps.Enqueue(Tuple.Create<Func<Form, bool>, Action<Form>>(f => f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm", f =>
            {
                f.Controls.OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox)).Text = path;
                ((Button)f.AcceptButton).PerformClick();
            }));
            return this;
        }

        /// <summary>
        /// The plugin's chooser, matched by name: the shell loads its own copy of the plugin's
        /// assembly from the plugin folder.
        /// </summary>
        public Answers Choose(bool open)
        {
            steps.Enqueue(Tuple.Create<Func<Form, bool>, Action<Form>>(f => f.GetType().FullName == typeof(UI.Choice.ChoiceView).FullName,
                f => Ui.Find<Button>(f, open ? "openButton" : "newButton").PerformClick()));
            return this;
        }

        /// <summary>Every step was used.</summary>
        public int Left { get { return steps.Count; } }

        public void Dispose()
        {
            timer.Dispose();
        }
    }

    /// <summary>
    /// Projects made from the blank template shipped with the business objects, in the folders
    /// the plugin reads.
    /// </summary>
    static class Site
    {
        public static string TemplateFolder
        {
            get
            {
                for (string dir = AppDomain.CurrentDomain.BaseDirectory; dir != null; dir = Path.GetDirectoryName(dir))
                {
                    string candidate = Path.Combine(dir, "002_ValroRoBusinessObjects", "template", "blank");
                    if (Directory.Exists(candidate)) return candidate;
                }
                throw new DirectoryNotFoundException("template/blank");
            }
        }

        public static string Projects { get { return Path.GetFullPath(RenveZoManager.PathToProjects); } }
        public static string Templates { get { return Path.GetFullPath(RenveZoManager.PathToTemplates); } }

        /// <summary>Zips the template, with the developers' .fla sources, into the given file.</summary>
        public static string Zip(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (ZipFile zip = new ZipFile())
            {
                zip.AddDirectory(TemplateFolder);
                zip.AddEntry("fla/library.fla", "library source");
                zip.AddEntry("fla/preloader.fla", "preloader source");
                zip.Save(path);
            }
            return path;
        }

        /// <summary>A fresh project named name.fcp in the projects folder.</summary>
        public static string Project(string name)
        {
            Directory.CreateDirectory(Templates);
            return Zip(Path.Combine(Projects, name + ".fcp"));
        }

        /// <summary>The open project's temporary root.</summary>
        public static string Root
        {
            get { return Path.GetDirectoryName(Path.GetDirectoryName(Path.GetFullPath(SingletonManager.RenveZo.PathToIndexHTML))); }
        }

        public static string Entry(string zipPath, string entryName)
        {
            using (ZipFile zip = ZipFile.Read(zipPath))
            {
                if (!zip.ContainsEntry(entryName)) return null;
                using (StreamReader reader = new StreamReader(zip[entryName].OpenReader()))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Opens a project as the shell does: the plugin's Open with the choice and the file
        /// answered. Returns the editor.
        /// </summary>
        public static ProjectEditorView Open(MainController plugin, Control container, string name)
        {
            using (Answers answers = new Answers().Choose(true).Pick(name + ".fcp"))
            {
                plugin.Open("", "serial", container);
                Assert.Equal(0, answers.Left);
            }
            return Ui.Editor(container);
        }
    }

    /// <summary>pyftpdlib on 127.0.0.1 serving a fresh folder with write access.</summary>
    sealed class FtpServer : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "ManageProjectFtp", Guid.NewGuid().ToString("N"));
        public readonly int Port;
        readonly Process process;

        public FtpServer()
        {
            Directory.CreateDirectory(Dir);
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            process = Process.Start(new ProcessStartInfo("/usr/bin/python3", string.Format("-m pyftpdlib -i 127.0.0.1 -p {0} -u fancy -P secret -d {1} -w", Port, Dir)) { UseShellExecute = false, RedirectStandardError = true });
            process.ErrorDataReceived += delegate { };
            process.BeginErrorReadLine();
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", Port)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
        }

        /// <summary>Points the open project's settings at this server.</summary>
        public void Use(IRenveZo project)
        {
            project.settings.ftpsettings.ftpIp = "127.0.0.1";
            project.settings.ftpsettings.ftpPort = Port;
            project.settings.ftpsettings.ftpLogin = "fancy";
            project.settings.ftpsettings.ftpPass = "secret";
            project.settings.ftpsettings.ftpFolder = "";
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }
}
