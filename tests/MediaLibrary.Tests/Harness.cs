using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using ValroRo.BusinessObjects;
using ValroRo.BusinessObjects.MediaLibraryModel;
using Xunit;

namespace MediaLibrary.Tests
{
    /// <summary>
    /// Runs every test body on one STA thread: the plugin works on the process-wide project of
    /// RenveZoManager.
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

        public static void Click(Control root, string button)
        {
            Find<Button>(root, button).PerformClick();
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
        public readonly List<string> Messages = new List<string>();

        public Answers()
        {
            timer.Tick += delegate
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                if (top != null && steps.Count > 0 && steps.Peek().Item1(top))
                    steps.Dequeue().Item2(top);
            };
            timer.Start();
        }

        public Answers On<T>(Action<T> act) where T : Form
        {
            steps.Enqueue(Tuple.Create<Func<Form, bool>, Action<Form>>(f => f is T, f => act((T)f)));
            return this;
        }

        /// <summary>A message box: keeps its text and presses OK.</summary>
        public Answers Message()
        {
            steps.Enqueue(Tuple.Create<Func<Form, bool>, Action<Form>>(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
            }));
            return this;
        }

        /// <summary>The project dialog: picks a listed file, or cancels.</summary>
        public Answers Pick(string listed)
        {
            return On<ValroRo.UICore.OpenDialogVer2.FancyOpenFileDialog>(f =>
            {
                ListBox list = Ui.Find<ListBox>(f, "listFiles");
                if (listed != null) list.SelectedIndex = list.Items.IndexOf(listed);
                Ui.Find<Button>(f, listed == null ? "buttonCancel" : "buttonOK").PerformClick();
            });
        }

        /// <summary>The system open file dialog: types the quoted paths and accepts.</summary>
        public Answers Files(params string[] paths)
        {
            steps.Enqueue(Tuple.Create<Func<Form, bool>, Action<Form>>(f => f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm", f =>
            {
                f.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text =
                    string.Join(" ", paths.Select(p => "\"" + p + "\""));
                ((Button)f.AcceptButton).PerformClick();
            }));
            return this;
        }

        public int Left { get { return steps.Count; } }

        public void Dispose()
        {
            timer.Dispose();
        }
    }

    /// <summary>
    /// Projects made from the blank template shipped with the business objects plus media made
    /// here, in the projects folder the plugin lists.
    /// </summary>
    static class Library
    {
        public static readonly string[] Grids = { "gridImages", "gridSounds", "gridVideos", "gridFlash", "gridXML" };

        static string TemplateFolder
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

        public static byte[] Png(int width, int height)
        {
            using (Bitmap bitmap = new Bitmap(width, height))
            using (MemoryStream stream = new MemoryStream())
            {
                using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(Color.SteelBlue);
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// name.fcp: the template (sample.jpg used by the gallery, five used panels) plus pic.png,
        /// tune.mp3 (in the playlist), clip.flv, anim.swf and an unused panel orphan[0].xml.
        /// </summary>
        public static string Project(string name)
        {
            Directory.CreateDirectory(Projects);
            string path = Path.Combine(Projects, name + ".fcp");
            using (ZipFile zip = new ZipFile())
            {
                zip.AddDirectory(TemplateFolder);
                zip.AddEntry("bin/assets/pic.png", Png(40, 20));
                zip.AddEntry("bin/assets/tune.mp3", new byte[] { 0xFF, 0xFB, 0x90, 0x64, 0, 0, 0, 0 });
                zip.AddEntry("bin/assets/clip.flv", Encoding.ASCII.GetBytes("FLV\x01\x05\0\0\0\x09"));
                zip.AddEntry("bin/assets/anim.swf", Encoding.ASCII.GetBytes("FWS\x09\0\0\0\0"));
                zip.AddEntry("bin/data/panels/orphan[0].xml", "<?xml version=\"1.0\"?><data />");
                zip.UpdateEntry("bin/data/playlist.xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<playlist autostart=\"0\" loop=\"0\"><items><item media=\"tune.mp3\" artist=\"A\" trackname=\"T\" len=\"\" /></items></playlist>");
                zip.Save(path);
            }
            return path;
        }

        /// <summary>A shown window with a container filling it, like the shell's.</summary>
        public static Form Host(out Panel container)
        {
            Form form = new Form { Size = new Size(1000, 650) };
            container = new Panel { Dock = DockStyle.Fill };
            form.Controls.Add(container);
            form.Show();
            return form;
        }

        /// <summary>Makes name.fcp and opens the plugin on it as the shell does; returns the library view.</summary>
        public static Control Open(MainController plugin, Control container, string name)
        {
            Project(name);
            using (Answers answers = new Answers().Pick(name + ".fcp"))
            {
                plugin.Open("", "serial", container);
                Assert.Equal(0, answers.Left);
            }
            return container.Controls.Cast<Control>().Single();
        }

        /// <summary>Items listed in a grid, as "name.ext".</summary>
        public static string[] Listed(Control view, string grid)
        {
            return Ui.Find<DataGridView>(view, grid).Rows.Cast<DataGridViewRow>()
                .Select(r => (LibraryItem)r.DataBoundItem).Select(i => i.Name + "." + i.Extension).OrderBy(n => n).ToArray();
        }

        /// <summary>Shows the grid's tab and selects the rows of the named items.</summary>
        public static DataGridView Select(Control view, string grid, params string[] names)
        {
            Ui.Find<TabControl>(view, "xtraTabControl1").SelectedIndex = Array.IndexOf(Grids, grid);
            DataGridView rows = Ui.Find<DataGridView>(view, grid);
            rows.ClearSelection();
            foreach (DataGridViewRow row in rows.Rows)
            {
                LibraryItem item = (LibraryItem)row.DataBoundItem;
                row.Selected = names.Contains(item.Name + "." + item.Extension);
            }
            return rows;
        }

        public static string[] Assets
        {
            get { return Directory.GetFiles(Path.GetFullPath(RenveZoManager.RenveZo.PathToAssets)).Select(Path.GetFileName).OrderBy(n => n).ToArray(); }
        }

        public static string[] Entries(string zipPath)
        {
            using (ZipFile zip = ZipFile.Read(zipPath))
                return zip.EntryFileNames.ToArray();
        }
    }
}
