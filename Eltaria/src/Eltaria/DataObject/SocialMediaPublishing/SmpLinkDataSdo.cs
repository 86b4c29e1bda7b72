/*
 * Link preview content for a user publishing item: url, title, description and image.
 */
namespace Eltaria.DataObject.SocialMediaPublishing
{
    public class SmpLinkDataSdo
    {
        public string Url { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Image { get; set; }

        public SmpLinkDataSdo()
        {
        }
    }
}
