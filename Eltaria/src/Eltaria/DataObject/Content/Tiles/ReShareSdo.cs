/*
 * Title, text, image and link that describe a reshared post inside a social network tile.
 */
namespace Eltaria.DataObject.Content.Tiles
{
    public class ReShareSdo
    {
        public string Title { get; set; }

        public string Content { get; set; }

        public string Image { get; set; }
        
        public string Url { get; set; }
    }
}
