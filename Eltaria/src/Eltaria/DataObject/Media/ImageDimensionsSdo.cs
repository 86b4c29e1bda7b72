/*
 * Holds a width and a height as ints. The parameterless constructor leaves both at zero until they
 * are set.
 */
namespace Eltaria.DataObject.Media
{
    public class ImageDimensionsSdo
    {
        public ImageDimensionsSdo(int w, int h)
        {
            this.Width = w;
            this.Height = h;
        }

        public ImageDimensionsSdo()
        {
        }

        public int Width { get; set; }
        public int Height { get; set; }
    }
}
