using System;
using System.Drawing;
using System.Windows.Forms;

namespace ManageProject.Editors.UI.ColorEditor
{
    /// <summary>
    /// Colour swatch with its hex text and a button opening the colour dialog; a new colour is
    /// reported as its "#RRGGBB" text.
    /// </summary>
    public class colorEditorView : baseEditorView, IColorEditorView
    {
        private Panel panelColor;
        private TextBox textHex;
        /// <summary>
        /// White until Value is set, so the dialog opens on white.
        /// </summary>
        private Color color = Color.White;

        public colorEditorView()
        {
            panelColor = new Panel { Name = "panelColor", BorderStyle = BorderStyle.FixedSingle, Location = new Point(126, 4), Size = new Size(20, 20) };
            textHex = new TextBox { Name = "textHex", Location = new Point(150, 4), Size = new Size(70, 20) };
            Button buttonPick = new Button { Name = "buttonPick", Text = "...", Location = new Point(224, 3), Size = new Size(24, 22) };
            // Runs on typing, on Value and on a picked colour, so each path reports the new hex;
            // text for which HexToColor throws changes neither colour nor report.
            textHex.TextChanged += delegate
            {
                try
                {
                    SetColor(ColorHelper.HexToColor(textHex.Text));
                    OnPropertyChanged(ColorHelper.ColorToHex(color));
                }
                catch (Exception)
                {
                }
            };
            buttonPick.Click += delegate
            {
                using (ColorDialog dialog = new ColorDialog { Color = color, FullOpen = true })
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // Setting the text runs the TextChanged handler, which stores and reports
                        // the colour.
                        textHex.Text = ColorHelper.ColorToHex(dialog.Color);
                    }
                }
            };
            Controls.AddRange(new Control[] { panelColor, textHex, buttonPick });
        }

        private void SetColor(Color _color)
        {
            color = _color;
            panelColor.BackColor = _color;
        }

        public Color Value
        {
            get { return color; }
            set
            {
                SetColor(value);
                // This also reports the value, since setting the text raises TextChanged.
                textHex.Text = ColorHelper.ColorToHex(value);
            }
        }
    }
}
