namespace Eltaria.Mobile.Common.Models.Upload
{
    /// <summary>
    /// An image made ready to upload: the platform's image (a file, a URI, a bitmap) and the size
    /// it was brought to. The size is given height first.
    /// </summary>
    public class ResizedImage
    {
        public ResizedImage(object image, int finalHeight, int finalWidth)
        {
            Image = image;
            FinalHeight = finalHeight;
            FinalWidth = finalWidth;
        }

        public object Image { get; set; }

        public int FinalHeight { get; set; }

        public int FinalWidth { get; set; }
    }
}
