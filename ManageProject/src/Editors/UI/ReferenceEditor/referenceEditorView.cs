/*
 * Extends the text editor with a "..." button. The button asks its handler for a reference and
 * writes the answer into the text box, which then reports it as the new property value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ManageProject.Editors.UI.ReferenceEditor
{
    /// <summary>
    /// Reference text with a "..." button; the reference the handler picks becomes the new value
    /// unless it cancels.
    /// </summary>
    public class referenceEditorView : textEditorView, IReferenceEditorView
    {
        public referenceEditorView()
        {
            textValue.Width = 166;
            Button buttonChoose = new Button { Name = "buttonChoose", Text = "...", Location = new Point(297, 3), Size = new Size(24, 22), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            buttonChoose.Click += delegate { OnChooseReference(); };
            Controls.Add(buttonChoose);
        }

        public event EventHandler<ChooseReferenceEventArgs> chooseReference;

        protected void OnChooseReference()
        {
            // The current text goes in as the starting reference, so a handler that leaves
            // Reference untouched writes the same text back.
            ChooseReferenceEventArgs e = new ChooseReferenceEventArgs { Reference = Value };
            if (chooseReference != null) chooseReference(this, e);
            if (!e.Cancel)
            {
                Value = e.Reference;
            }
        }
    }
}
