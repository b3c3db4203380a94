using System.Drawing;

namespace ValroRo.UICore.ImagePreviewer
{
    public interface IImagePreviewView
    {
        /// <summary>
        /// Shows the picture modally.
        /// </summary>
        void Run(Bitmap image);
    }
}
