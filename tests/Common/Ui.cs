using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// Finds and works controls, runs test bodies on one STA thread and keeps a watchdog that closes
/// a modal window left open with no Answers alive, so a test fails instead of hanging.
/// </summary>
static partial class Ui
{
    static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
    /// <summary>Captions of modal windows the watchdog closed.</summary>
    public static readonly ConcurrentQueue<string> Stray = new ConcurrentQueue<string>();
    internal static int answering;

    static Ui()
    {
        // Mono's file dialog falls back to the desktop when its last folder is gone, and then takes
        // no typed path unless the desktop folder exists, as it does on a user's machine.
        System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
        Thread thread = new Thread(() => { foreach (Action action in queue.GetConsumingEnumerable()) action(); }) { IsBackground = true };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        new Thread(Watch) { IsBackground = true }.Start();
    }

    /// <summary>A modal window open for 15 s while no Answers is alive is closed and noted in Stray.</summary>
    static void Watch()
    {
        Form seen = null;
        int ticks = 0;
        for (; ; Thread.Sleep(1000))
        {
            try
            {
                Form top = answering > 0 ? null : Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal && !Answers.ClosesItself(f));
                ticks = top != null && top == seen ? ticks + 1 : 0;
                seen = top;
                if (ticks < 15) continue;
                Stray.Enqueue(top.Text);
                top.BeginInvoke((MethodInvoker)top.Close);
                ticks = 0;
            }
            catch (Exception) { }
        }
    }

    /// <summary>Runs the body on the shared STA thread: the plugins keep their project and views in process-wide singletons.</summary>
    public static void Run(Action body)
    {
        Exception error = null;
        using (ManualResetEventSlim done = new ManualResetEventSlim())
        {
            queue.Add(() => { try { body(); } catch (Exception e) { error = e; } finally { done.Set(); } });
            done.Wait();
        }
        if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        Assert.Empty(Stray);
    }

    public static IEnumerable<Control> All(Control root)
    {
        foreach (Control child in root.Controls)
        {
            yield return child;
            foreach (Control grandChild in All(child)) yield return grandChild;
        }
    }

    /// <summary>The first control of type T with this name, depth first.</summary>
    public static T Named<T>(Control root, string name) where T : Control
    {
        return All(root).OfType<T>().First(c => c.Name == name);
    }

    /// <summary>The first control of type T with this name, as Controls.Find finds it.</summary>
    public static T Find<T>(Control root, string name) where T : Control
    {
        return root.Controls.Find(name, true).OfType<T>().First();
    }

    /// <summary>Clicks the button with this name or, failing that, this text.</summary>
    public static void Click(Control root, string button)
    {
        Button[] buttons = All(root).OfType<Button>().ToArray();
        (buttons.FirstOrDefault(b => b.Name == button) ?? buttons.First(b => b.Text == button)).PerformClick();
    }

    /// <summary>The class editor field with this caption, inside the group with this title.</summary>
    public static Control Field(Control root, string group, string caption)
    {
        Control box = group == null ? root : All(root).First(c => c.GetType().Name == "GroupControl" && c.Text == group);
        return All(box).First(v => Is(v, "baseEditorView") && Named<Control>(v, "lblCaption").Text == caption);
    }

    /// <summary>The object's type or one of its bases has this name.</summary>
    public static bool Is(object o, string typeName)
    {
        for (Type t = o.GetType(); t != null; t = t.BaseType)
            if (t.Name == typeName) return true;
        return false;
    }

    /// <summary>A shown window with a container filling it, like the shell's.</summary>
    public static Form Host(out Panel container, int width = 1200, int height = 800)
    {
        Form form = new Form { Size = new Size(width, height) };
        container = new Panel { Dock = DockStyle.Fill };
        form.Controls.Add(container);
        form.Show();
        return form;
    }

    public static readonly Action<Form> Ok = f => f.DialogResult = DialogResult.OK;
    public static readonly Action<Form> Yes = f => f.DialogResult = DialogResult.Yes;
}

/// <summary>
/// While alive, answers the modal windows in order: a step waits until the topmost modal window
/// is one it matches and no earlier step still acts on that window, then acts on it. A window no
/// step takes within 10 s is closed and its caption kept in Unexpected; a step that throws closes
/// its window and keeps the error there too. Progress windows close by themselves.
/// </summary>
sealed class Answers : IDisposable
{
    readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
    readonly Queue<Tuple<Func<Form, bool>, Action<Form>>> steps = new Queue<Tuple<Func<Form, bool>, Action<Form>>>();
    readonly List<Tuple<Func<Form, bool>, Action<Form>>> always = new List<Tuple<Func<Form, bool>, Action<Form>>>();
    readonly HashSet<Form> acting = new HashSet<Form>();
    /// <summary>Texts of the message boxes answered and captions of the windows closed by Every.</summary>
    public readonly List<string> Messages = new List<string>();
    public readonly List<string> Unexpected = new List<string>();
    /// <summary>What steps note (e.g. the wizard page reached).</summary>
    public readonly List<string> Notes = new List<string>();
    /// <summary>The windows the steps acted on.</summary>
    public readonly HashSet<Form> Acted = new HashSet<Form>();
    int waited;
    bool disposed;

    public Answers()
    {
        Interlocked.Increment(ref Ui.answering);
        timer.Tick += delegate
        {
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
            if (top == null || acting.Contains(top) || ClosesItself(top)) { waited = 0; return; }
            Tuple<Func<Form, bool>, Action<Form>> step = always.FirstOrDefault(s => s.Item1(top));
            if (step == null && steps.Count > 0 && steps.Peek().Item1(top)) step = steps.Dequeue();
            if (step == null)
            {
                if (++waited > 100) { waited = 0; Unexpected.Add(top.Text); top.Close(); }
                return;
            }
            waited = 0;
            acting.Add(top);
            Acted.Add(top);
            // Acts after this tick returns: Mono does not tick a timer again while its handler runs,
            // and the action may open a nested modal window for the next step.
            top.BeginInvoke((MethodInvoker)delegate
            {
                try { step.Item2(top); }
                catch (Exception e) { Unexpected.Add(e.ToString()); top.DialogResult = DialogResult.Cancel; }
                finally { acting.Remove(top); }
            });
        };
        timer.Start();
    }

    internal static bool ClosesItself(Form form)
    {
        return Ui.Is(form, "MarqueeView");
    }

    /// <summary>The next modal window that matches is acted on.</summary>
    public Answers Then(Func<Form, bool> match, Action<Form> act)
    {
        steps.Enqueue(Tuple.Create(match, act));
        return this;
    }

    /// <summary>The next window, whatever it is.</summary>
    public Answers Then(Action<Form> act)
    {
        return Then(f => true, act);
    }

    /// <summary>The next window of type T; presses the button after, if one is named.</summary>
    public Answers On<T>(Action<T> act, string button = null) where T : Form
    {
        return Then(f => f is T, f =>
        {
            act((T)f);
            if (button != null) Ui.Click(f, button);
        });
    }

    /// <summary>Every window of type T is closed, its caption kept in Messages.</summary>
    public Answers Every<T>() where T : Form
    {
        always.Add(Tuple.Create<Func<Form, bool>, Action<Form>>(f => f is T, f => { Messages.Add(f.Text); f.Close(); }));
        return this;
    }

    /// <summary>A message box: keeps its text and presses the button.</summary>
    public Answers Message(string button = "OK")
    {
        return Then(f => f.GetType().Name == "MessageBoxForm", f =>
        {
            Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
            f.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
        });
    }

    /// <summary>A fancy open/save dialog: picks a listed file and/or types a name, or cancels if given neither.</summary>
    public Answers Pick(string listed, string typed = null)
    {
        return Then(f => Ui.Is(f, "FancyOpenFileDialog"), f =>
        {
            if (listed != null) Ui.Named<ListBox>(f, "listFiles").SelectedItem = listed;
            if (typed != null) Ui.Named<TextBox>(f, "textFileName").Text = typed;
            Ui.Named<Button>(f, listed == null && typed == null ? "buttonCancel" : "buttonOK").PerformClick();
        });
    }

    /// <summary>The system open/save file dialog: types the path (several quoted) and accepts.</summary>
    public Answers Files(params string[] paths)
    {
        return Then(f => f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm", f =>
        {
            Ui.All(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text =
                paths.Length == 1 ? paths[0] : string.Join(" ", paths.Select(p => "\"" + p + "\""));
            // Mono's dialog makes thumbnails of a folder's pictures on a thread that waits for this one
            // while holding a lock that accepting takes too; it is let go and stopped first, or both hang.
            object view = Ui.All(f).First(c => c.GetType().Name == "MWFFileView");
            object thumbs = view.GetType().GetField("thumbCreator", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            if (thumbs != null)
            {
                object held = thumbs.GetType().GetField("lockobject", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(thumbs);
                while (!Monitor.TryEnter(held)) Application.DoEvents();
                thumbs.GetType().GetField("stopped", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(thumbs, true);
                Monitor.Exit(held);
            }
            ((Button)f.AcceptButton).PerformClick();
        });
    }

    /// <summary>Steps not used yet.</summary>
    public int Left { get { return steps.Count; } }

    /// <summary>Runs the action, then checks that every step was used and nothing unexpected showed.</summary>
    public void Do(Action action)
    {
        using (this) action();
        Assert.Empty(Unexpected);
        Assert.Equal(0, Left);
    }

    public void Dispose()
    {
        if (disposed) return;
        disposed = true;
        Interlocked.Decrement(ref Ui.answering);
        timer.Dispose();
    }
}
