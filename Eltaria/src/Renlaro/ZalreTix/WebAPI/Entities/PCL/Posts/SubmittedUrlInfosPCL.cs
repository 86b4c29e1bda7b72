/*
 * Carries the title, image, description and site domain gathered for a submitted URL.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts
{
    public class SubmittedUrlInfosPCL
    {
        public string Title { get; set; }
        public string Image { get; set; }
        public string Description { get; set; }
        public string WebSiteDomain { get; set; }
    }
}
