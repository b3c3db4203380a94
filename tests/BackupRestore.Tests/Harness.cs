using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraWizard;
using Ionic.Zip;
using ValroRo.UICore.OpenDialogVer2;

namespace BackupRestore.Tests
{
    /// <summary>
    /// While alive, answers the modal windows in order: a step waits until the topmost modal
    /// window is of its kind, then acts on it. A window no step takes within 10 s is closed and
    /// its caption kept in Unexpected, so a stuck wizard ends the test instead of hanging it.
    /// </summary>
    sealed class Script : IDisposable
    {
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        readonly Queue<Tuple<Func<Form, bool>, Action<Form>>> steps = new Queue<Tuple<Func<Form, bool>, Action<Form>>>();
        public readonly List<string> Messages = new List<string>();
        /// <summary>The wizard's page after each wizard step.</summary>
        public readonly List<string> Pages = new List<string>();
        public readonly List<string> Unexpected = new List<string>();
        int waited;
        bool busy;

        public Script()
        {
            timer.Tick += delegate
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                if (top == null || busy) return;
                if (steps.Count == 0 || !steps.Peek().Item1(top))
                {
                    if (++waited > 100 && top.GetType().Name != "ProcessView") { waited = 0; Unexpected.Add(top.Text); top.Close(); }
                    return;
                }
                waited = 0;
                // Run after this tick returns: Mono does not tick a timer again while its handler
                // runs, and the action may open a nested modal window for the next step.
                Action<Form> act = steps.Dequeue().Item2;
                busy = true;
                top.BeginInvoke(new MethodInvoker(delegate { busy = false; act(top); }));
            };
            timer.Start();
        }

        /// <summary>Acts on the wizard.</summary>
        public Script Wizard(Action<Form> act)
        {
            steps.Enqueue(Tuple.Create<Func<Form, bool>, Action<Form>>(f => f.GetType().Name == "MainView", act));
            return this;
        }

        /// <summary>Presses a wizard button, then notes the page shown.</summary>
        Script Go(string button) { return Wizard(f => { Press(f, button); Pages.Add(Page(f)); }); }
        public Script Next() { return Go("Next >"); }
        public Script Back() { return Go("< Back"); }
        public Script Finish() { return Wizard(f => Press(f, "Finish")); }
        public Script Cancel() { return Wizard(f => Press(f, "Cancel")); }

        /// <summary>Chooses the action on the choice page and goes on.</summary>
        public Script Choose(string action)
        {
            return Wizard(f => All(f).OfType<RadioButton>().Single(r => r.Text == action).PerformClick()).Next();
        }

        /// <summary>Presses the "..." button of a path field; the dialog it opens is the next step.</summary>
        public Script Browse(string field)
        {
            return Wizard(f => All(Named(f, field)).OfType<Button>().Single().PerformClick());
        }

        /// <summary>The open dialog: picks a listed file.</summary>
        public Script Pick(string listed)
        {
            steps.Enqueue(Tuple.Create<Func<Form, bool>, Action<Form>>(f => f.GetType() == typeof(FancyOpenFileDialog), f =>
            {
                ((ListBox)Named(f, "listFiles")).SelectedItem = listed;
                ((Button)Named(f, "buttonOK")).PerformClick();
            }));
            return this;
        }

        /// <summary>The save dialog: types a name.</summary>
        public Script Name(string typed)
        {
            steps.Enqueue(Tuple.Create<Func<Form, bool>, Action<Form>>(f => f is FancySaveFileDialog, f =>
            {
                Named(f, "textFileName").Text = typed;
                ((Button)Named(f, "buttonOK")).PerformClick();
            }));
            return this;
        }

        /// <summary>A message box: keeps its text and presses OK.</summary>
        public Script Message()
        {
            steps.Enqueue(Tuple.Create<Func<Form, bool>, Action<Form>>(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
            }));
            return this;
        }

        public int Left { get { return steps.Count; } }

        public void Dispose()
        {
            timer.Dispose();
        }

        public static void Press(Form wizard, string button)
        {
            All(wizard).OfType<WizardControl>().Single().Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
        }

        public static string Page(Form wizard)
        {
            return All(wizard).OfType<WizardControl>().Single().Pages.Single(p => p.Visible).Name;
        }

        public static Control Named(Control root, string name)
        {
            return All(root).First(c => c.Name == name);
        }

        public static IEnumerable<Control> All(Control root)
        {
            foreach (Control child in root.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child)) yield return grandChild;
            }
        }
    }

    /// <summary>pyftpdlib on 127.0.0.1 at a free port, serving a fresh folder with write access.</summary>
    sealed class FtpServer : IDisposable
    {
        public readonly string Dir = Business.Tests.ProjectFiles.NewFolder();
        public readonly int Port;
        readonly Process process;

        public FtpServer()
        {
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

        /// <summary>Points a project file's FTP settings at this server (folder left empty).</summary>
        public void Use(string projectFile)
        {
            string settings = Business.Tests.ProjectFiles.Entry(projectFile, "bin/data/settings.xml")
                .Replace("ftpLogin=\"\" ftpPass=\"\"", "ftpLogin=\"fancy\" ftpPass=\"secret\"").Replace("ftpPort=\"21\"", "ftpPort=\"" + Port + "\"");
            using (ZipFile zip = ZipFile.Read(projectFile))
            {
                zip.UpdateEntry("bin/data/settings.xml", settings);
                zip.Save();
            }
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }
}
