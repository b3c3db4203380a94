using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ManageProject.Editors.UI;

namespace ClassEditorTests
{
    /// <summary>
    /// Finds controls in a built editor and answers the modal windows it opens, in order.
    /// </summary>
    static class Ui
    {
        public static IEnumerable<Control> All(Control root)
        {
            foreach (Control child in root.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child)) yield return grandChild;
            }
        }

        public static T Named<T>(Control root, string name) where T : Control
        {
            return All(root).OfType<T>().First(c => c.Name == name);
        }

        /// <summary>The field editor with this caption, inside the group with this title.</summary>
        public static baseEditorView Field(Control root, string group, string caption)
        {
            Control box = group == null ? root : All(root).First(c => c.GetType().Name == "GroupControl" && c.Text == group);
            return All(box).OfType<baseEditorView>().First(v => Named<Control>(v, "lblCaption").Text == caption);
        }

        public static void Click(Control root, string text)
        {
            All(root).OfType<Button>().First(b => b.Text == text).PerformClick();
        }

        /// <summary>
        /// While alive, a UI timer hands each newly shown modal window to the next step; a step
        /// returns false to wait for another window.
        /// </summary>
        public static IDisposable Answer(params Func<Form, bool>[] steps)
        {
            Queue<Func<Form, bool>> pending = new Queue<Func<Form, bool>>(steps);
            HashSet<Form> seen = new HashSet<Form>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !seen.Contains(f)).ToList())
                {
                    if (pending.Count == 0) return;
                    if (pending.Peek()(form))
                    {
                        seen.Add(form);
                        pending.Dequeue();
                    }
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>Answers a message box with the given button.</summary>
        public static Func<Form, bool> Message(DialogResult answer)
        {
            return form =>
            {
                if (form.GetType().Name != "MessageBoxForm") return false;
                form.DialogResult = answer;
                return true;
            };
        }

        /// <summary>Answers a file dialog by typing a full path and pressing Open.</summary>
        public static Func<Form, bool> OpenFile(string path)
        {
            return form =>
            {
                if (form.GetType().Name != "DialogForm") return false;
                All(form).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                Click(form, "Open");
                return true;
            };
        }

        /// <summary>Acts on a window of type T, then presses its button.</summary>
        public static Func<Form, bool> On<T>(Action<T> act, string button = "OK") where T : Form
        {
            return form =>
            {
                if (!(form is T)) return false;
                act((T)form);
                Click(form, button);
                return true;
            };
        }
    }
}
