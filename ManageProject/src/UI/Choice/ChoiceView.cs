/*
 * Shows a fixed-size start dialog with two buttons. A click records which button was pressed in
 * ChoiceState and sets DialogResult to OK, which closes the form when it was opened with
 * ShowDialog. The caller can disable either button through the two setters before showing it, and
 * reads ChoiceState afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ManageProject.UI.Choice
{
    /// <summary>
    /// Start dialog of the plugin: open an existing project or create a new one. Closing it
    /// without pressing either button leaves ChoiceState at Cancel.
    /// </summary>
    public class ChoiceView : Form, IChoiceView
    {
        private Button openButton;
        private Button newButton;

        public ChoiceView()
        {
            // The default is set before any button exists, so closing the window in any other way
            // returns Cancel.
            ChoiceState = ChoiceState.Cancel;
            Text = "Manage project";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(300, 100);

            openButton = new Button { Name = "openButton", Text = "Open project", Location = new Point(20, 30), Size = new Size(120, 40) };
            newButton = new Button { Name = "newButton", Text = "New project", Location = new Point(160, 30), Size = new Size(120, 40) };
            openButton.Click += delegate { Choose(ChoiceState.Open); };
            newButton.Click += delegate { Choose(ChoiceState.New); };
            Controls.Add(openButton);
            Controls.Add(newButton);
        }

        private void Choose(ChoiceState state)
        {
            ChoiceState = state;
            // ChoiceState is set before DialogResult, so the choice is already in place when the
            // modal form closes and ShowDialog returns.
            DialogResult = DialogResult.OK;
        }

        #region IChoiceView Members

        public ChoiceState ChoiceState { get; set; }

        public bool OpenProjectButtonEnable
        {
            // A disabled button cannot be clicked, so its choice cannot come back from the dialog.
            set { openButton.Enabled = value; }
        }

        public bool NewProjectButtonEnable
        {
            set { newButton.Enabled = value; }
        }

        #endregion
    }
}
