using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValroRo.UICore.ImagePreviewer
{
    /// <summary>
    /// Shows a picture, scaled down to fit the screen when it is larger.
    /// </summary>
    public class ImagePreviewView : Form, IImagePreviewView
    {
        private PictureBox pictureImage;
        private Button buttonOK;

        public ImagePreviewView()
        {
            this.Text = "Preview";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.MinimizeBox = false;
            this.ClientSize = new Size(400, 300);

            pictureImage = new PictureBox() { Name = "pictureImage", Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
            Panel panelBottom = new Panel() { Name = "panelBottom", Dock = DockStyle.Bottom, Height = 40 };
            buttonOK = new Button() { Name = "buttonOK", Text = "Close", DialogResult = DialogResult.OK, Size = new Size(75, 26), Anchor = AnchorStyles.Top };
            panelBottom.Controls.Add(buttonOK);
            panelBottom.Resize += delegate { buttonOK.Location = new Point((panelBottom.Width - buttonOK.Width) / 2, 7); };
            this.Controls.Add(pictureImage);
            this.Controls.Add(panelBottom);
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonOK;
        }

        public void Run(Bitmap image)
        {
            pictureImage.Image = image;
            if (image != null)
            {
                Rectangle area = Screen.PrimaryScreen.WorkingArea;
                this.ClientSize = new Size(
                    Math.Max(200, Math.Min(image.Width, area.Width * 9 / 10)),
                    Math.Max(100, Math.Min(image.Height, area.Height * 9 / 10 - 40)) + 40);
            }
            this.ShowDialog();
        }
    }
}
