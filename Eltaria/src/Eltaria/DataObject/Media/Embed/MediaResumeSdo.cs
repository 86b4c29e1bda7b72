/*
 * Holds a text content with its language code and display label.
 */
namespace Eltaria.DataObject.Media.Embed
{
    public class MediaResumeSdo
    {
        public string LangCode { get; set; }
        public string LangLabel { get; set; }
        public string Content { get; set; }
    }
}
