/*
 * Builds a media picker dialog in code: a large-icon list view above OK and Cancel, with its
 * previews held in an image list. Datasource rebuilds both the list and the image list from
 * name/preview pairs. ThumbnailSize sets the preview size, and SelectedItem reads back the chosen
 * name after the dialog closes.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ManageProject.Helpers;

namespace ManageProject.Editors.MediaLibrary
{
    /// <summary>
    /// Dialog listing media files as previews with their names; double click or OK picks one.
    /// </summary>
    public class MediaLibraryView : Form, IMediaLibraryView
    {
        private ListView listItems;
        private ImageList thumbnails;

        public MediaLibraryView()
        {
            Text = "Media library";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            ClientSize = new Size(560, 420);

            // 32-bit depth keeps the alpha channel of the previews.
            thumbnails = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
            listItems = new ListView { Name = "listItems", Dock = DockStyle.Fill, MultiSelect = false, HideSelection = false, LargeImageList = thumbnails };
            // Double click confirms only when an item is selected, and setting DialogResult closes
            // the modal form.
            listItems.DoubleClick += delegate { if (listItems.SelectedItems.Count > 0) DialogResult = DialogResult.OK; };
            Button buttonOK = new Button { Name = "buttonOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(396, 6), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            Button buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(477, 6), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            buttons.Controls.AddRange(new Control[] { buttonOK, buttonCancel });
            Controls.Add(listItems);
            Controls.Add(buttons);
            CancelButton = buttonCancel;
        }

        public List<DisplayValue<Image>> Datasource
        {
            set
            {
                // Both are cleared together so that each item's image index matches the rebuilt
                // image list.
                listItems.Items.Clear();
                thumbnails.Images.Clear();
                foreach (DisplayValue<Image> item in value)
                {
                    // An index of -1 leaves the item without a picture, which is what a null
                    // preview gets.
                    int imageIndex = -1;
                    if (item.Value != null)
                    {
                        thumbnails.Images.Add(item.Value);
                        // This is the index of the image just added. For example, the third
                        // non-null preview gets index 2, even if it belongs to the fifth item.
                        imageIndex = thumbnails.Images.Count - 1;
                    }
                    // Tag keeps the whole pair, while the item text is the Display part, which is
                    // what SelectedItem returns.
                    listItems.Items.Add(new ListViewItem(item.Display, imageIndex) { Tag = item });
                }
            }
        }

        public Size ThumbnailSize
        {
            // Sets the size that every preview is drawn at in the list.
            set { thumbnails.ImageSize = value; }
        }

        public string SelectedItem
        {
            get
            {
                // MultiSelect is off, so at most one item is selected. With none selected, an
                // empty string is returned rather than null.
                if (listItems.SelectedItems.Count > 0)
                    return listItems.SelectedItems[0].Text;
                return "";
            }
        }
    }
}
