using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace ManageProject.Helpers
{
    /// <summary>
    /// Builds 128-pixel thumbnail snapshots of a WebBrowser by copying its on-screen pixels with
    /// GDI BitBlt.
    /// </summary>
    public class WebBrowserHelper
    {
        [DllImport("gdi32.dll", EntryPoint = "BitBlt")]
        static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest,
        int nWidth, int nHeight, IntPtr hdcSrc,
        int nXSrc, int nYSrc, int dwRop);

        /// <summary>
        /// Returns null after showing an error box if anything fails, so callers must handle a null
        /// image.
        /// </summary>
        public static System.Drawing.Image takeSnapshot(WebBrowser wb)
        {

            try
            {
                int ImageWidth = 128;  //width of the snapshot   
                int ImageHeight = 128; //height of the snapshot
                int RemoveBorderSize = 15; //size of the border to remove from the snapshot


                /* calculate the ratios */
                double widthRatio = (ImageWidth * 1.0) / (wb.Width - RemoveBorderSize);
                // Subtracting the border before dividing makes the scale slightly larger than
                // 128/size, so the full control scaled by it overshoots 128 a little. A control 15
                // pixels wide or tall divides by zero, giving an infinite ratio.
                double heightRatio = (ImageHeight * 1.0) / (wb.Height - RemoveBorderSize);
                // Taking the larger ratio makes the shorter side reach at least 128, so the
                // thumbnail covers the box rather than fitting inside it. For a 1024x768 browser:
                // 128/1009 ≈ 0.127, 128/753 ≈ 0.170, so the result is about 174x130.
                double BestRatio = Math.Max(widthRatio, heightRatio);
                /* get the densions of the snapshot */
                int SnapshotWidth = (int)(wb.Width * BestRatio);
                // Casting truncates, so sizes are rounded down.
                int SnapshotHeight = (int)(wb.Height * BestRatio);
                /* get an image of the visible area of the control */
                Image img = GetControlImage(wb);
                // GetControlImage returns null for a zero-sized control, and DrawImage then
                // throws, which lands in the catch below.
                System.Drawing.Image OriginalImage = new System.Drawing.Bitmap(SnapshotWidth, SnapshotHeight);
                Graphics thumbnailGr = Graphics.FromImage(OriginalImage);

                // better quality
                thumbnailGr.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                thumbnailGr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                thumbnailGr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                // resize and draw
                thumbnailGr.DrawImage(img, new Rectangle(0, 0, SnapshotWidth, SnapshotHeight));
                // The graphics must be released before the bitmap is returned so the caller gets a
                // bitmap it can draw on or save.
                thumbnailGr.Dispose();

                /* Dispose of images and graphics objects */
                img.Dispose();

                // return image
                return OriginalImage;
            }
            catch (Exception e)
            {
                // Errors are shown to the user rather than rethrown.
                MessageBox.Show(e.ToString(), "Snapshot Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

        }

        // This returns the bitmap of the visible portion of the target control
        // (If the control is covered by other windows, those windows will be
        // included in the bitmap. They will not be automatically removed.)
        public static Image GetControlImage(Control ctrl)
        {
            // See if it even has any area
            if (ctrl.Width == 0 || ctrl.Height == 0)
            {
                // None, so return null
                return null;
            }

            // Get a graphics object for the visible area of the control
            Graphics ctrlGraphics = ctrl.CreateGraphics();

            // Make a bitmap the same size as the visible area of the control
            Image ctrlImage = new Bitmap(ctrl.Width, ctrl.Height, ctrlGraphics);

            // Get a graphics object for the image we just made
            Graphics imageGraphics = Graphics.FromImage(ctrlImage);

            // Get the device context (DC) for each graphics object
            IntPtr ctrlDC = ctrlGraphics.GetHdc();
            // Both DCs stay locked until ReleaseHdc, so no other drawing may be done on either
            // Graphics between here and the release.
            IntPtr imageDC = imageGraphics.GetHdc();

            // Copy the image on the control starting from it's upper left-hand corner
            // into the image starting at the image's upper left-hand corner, copy the
            // whole width and height of the control
            BitBlt(imageDC, 0, 0, ctrl.Width, ctrl.Height, ctrlDC, 0, 0, 13369376);

            // Release the device contexts (DCs)
            ctrlGraphics.ReleaseHdc(ctrlDC);
            imageGraphics.ReleaseHdc(imageDC);
            ctrlGraphics.Dispose();
            imageGraphics.Dispose();

            // Return the bitmap

            return ctrlImage;
        }
    }
}
