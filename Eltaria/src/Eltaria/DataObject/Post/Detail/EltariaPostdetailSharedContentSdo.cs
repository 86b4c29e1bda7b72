/*
 * Link, image, name and content of shared content shown in a post.
 */
namespace Eltaria.DataObject.Post.Detail
{
    public class EltariaPostDetailSharedContentSdo
    {
        public string Link { get; set; }
        public string Image { get; set; }
        public string Name { get; set; }
        public string Content { get; set; }
    }
}
