using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ManageProject.Helpers;
using ValroRo.SiteModel;
using Xunit;

namespace PagesEditor.Tests
{
    /// <summary>
    /// Finds and works controls by name, and answers the modal windows an action opens.
    /// </summary>
    static class Ui
    {
        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static void Click(Control parent, string name)
        {
            Find<Button>(parent, name).PerformClick();
        }

        public static void Set(Control parent, string name, string text)
        {
            Find<Control>(parent, name).Text = text;
        }

        public static void Size(Control parent, string name, int size)
        {
            Find<NumericUpDown>(parent, name).Value = size;
        }

        public static void Type(Control parent, string name, PanelType type)
        {
            ComboBox combo = Find<ComboBox>(parent, name);
            combo.SelectedItem = combo.Items.Cast<DisplayValue<object>>().Single(i => type.Equals(i.Value));
        }

        /// <summary>Opens a panel's content menu (raising beforePopup) and clicks an item if enabled.</summary>
        public static bool Menu(Control parent, string button, string item)
        {
            Button b = Find<Button>(parent, button);
            b.PerformClick();
            ToolStripItem menuItem = b.ContextMenuStrip.Items[item];
            b.ContextMenuStrip.Close();
            if (menuItem.Enabled)
                menuItem.PerformClick();
            return menuItem.Enabled;
        }

        public static readonly Action<Form> Ok = f => f.DialogResult = DialogResult.OK;
        public static readonly Action<Form> Yes = f => f.DialogResult = DialogResult.Yes;

        /// <summary>
        /// Runs the action; each step answers the next window that opens, in order. A window
        /// with no step left is cancelled and fails the test.
        /// </summary>
        public static void Answer(Action action, params Action<Form>[] steps)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
            Form[] before = Application.OpenForms.Cast<Form>().ToArray();
            HashSet<Form> seen = new HashSet<Form>(before);
            List<string> unexpected = new List<string>();
            List<Exception> errors = new List<Exception>();
            using (Timer timer = new Timer() { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.IsHandleCreated);
                    if (top == null || seen.Contains(top))
                        return;
                    seen.Add(top);
                    if (queue.Count == 0)
                    {
                        unexpected.Add(top.GetType().Name + " " + top.Text);
                        top.DialogResult = DialogResult.Cancel;
                        return;
                    }
                    Action<Form> step = queue.Dequeue();
                    top.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            step(top);
                        }
                        catch (Exception e)
                        {
                            errors.Add(e);
                            top.DialogResult = DialogResult.Cancel;
                        }
                    }));
                };
                timer.Start();
                action();
            }
            // Dialogs are only hidden when closed; disposed here, not by a finalizer at unload.
            foreach (Form form in seen.Except(before))
                form.Dispose();
            Assert.Empty(errors);
            Assert.Empty(unexpected);
            Assert.Empty(queue);
        }
    }
}
