namespace Eltaria.DataObject.Gif
{
    /// <summary>
    /// One gif found by a gif search.
    /// </summary>
    public class GifItemSdo
    {
    }
}
