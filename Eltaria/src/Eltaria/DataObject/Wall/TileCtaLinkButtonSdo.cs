/*
 * Text and link of a wall tile's call-to-action button, built either empty or with both values at
 * once.
 */
namespace Eltaria.DataObject.Wall
{
    public class TileCtaLinkButtonSdo
    {
        public TileCtaLinkButtonSdo()
        {
        }

        public TileCtaLinkButtonSdo(string text, string link)
        {
            Text = text;
            Link = link;
        }

        public string Text { get; set; }

        public string Link { get; set; }
    }
}
