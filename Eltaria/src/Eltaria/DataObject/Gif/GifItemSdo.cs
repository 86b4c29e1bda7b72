namespace Eltaria.DataObject.Gif
{
    /// <summary>
    /// One gif found by a gif search.
    /// </summary>
    public class GifItemSdo
    {
        public string Name { get; set; }
        public string Url { get; set; }
        public string PreviewUrl { get; set; }
        public int Height { get; set; }
        public int Width { get; set; }
        public GifProviderSdo Provider { get; set; }
    }
}
