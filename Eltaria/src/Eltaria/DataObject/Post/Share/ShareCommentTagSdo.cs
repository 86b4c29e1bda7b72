/*
 * Comment tag with a type and text. The single-string constructor infers the type from the first
 * character.
 */
namespace Eltaria.DataObject.Post.Share
{
    public class ShareCommentTagSdo
    {
        public ShareCommentTagSdo(ShareCommentTagTypeSdo tagType, string text)
        {
            TagType = tagType;
            Text = text;
        }

        public ShareCommentTagSdo() { }

        public ShareCommentTagSdo(string text)
        {
            Text = text;

            // "#" gives Hashtag, "@" gives ScreenName, and anything else gives Keyword. A null
            // text becomes a Keyword. An empty string throws, because Substring(0, 1) needs one
            // character.
            switch (text?.Substring(0, 1))
            {
                case "#":
                    TagType = ShareCommentTagTypeSdo.Hashtag;
                    break;

                case "@":
                    TagType = ShareCommentTagTypeSdo.ScreenName;
                    break;

                default:
                    TagType = ShareCommentTagTypeSdo.Keyword;
                    break;
            }
        }

        public ShareCommentTagTypeSdo TagType { get; set; }

        public string Text { get; set; }
    }
}
