/*
 * Holds the share, internal share and like flags for a post's share button, plus its text and
 * icon.
 */
namespace Eltaria.DataObject.Post
{
    public class ShareButtonInfosSdo
    {
        public bool IsShareable { get; set; }

        public bool IsShareableInternally { get; set; }

        public bool IsLikeable { get; set; }

        public string Text { get; set; }

        public PictoShareButtonSdo Icon { get; set; }

        public string ColoredButtonText { get; set; }
        
        /// <summary>
        /// Builds a new tile object that copies only Text, Icon and ColoredButtonText, without the
        /// three flags.
        /// </summary>
        public TileShareButtonInfosSdo GetForTile() => new TileShareButtonInfosSdo
        {
            Text = Text, Icon = Icon, ColoredButtonText = ColoredButtonText
        };
    }
}
