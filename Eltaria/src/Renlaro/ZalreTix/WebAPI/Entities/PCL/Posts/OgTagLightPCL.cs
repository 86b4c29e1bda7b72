/*
 * Holds a light set of Open Graph values for a link preview: title, description, image and site
 * name.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts
{
    public class OgTagLightPCL
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string Image { get; set; }
        public string SiteName { get; set; }
        /// <summary>
        /// True only when all four fields are null, empty or whitespace; a single non-blank field,
        /// such as Image, makes it false.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return string.IsNullOrWhiteSpace(Title) && string.IsNullOrWhiteSpace(Description) && string.IsNullOrWhiteSpace(Image) && string.IsNullOrWhiteSpace(SiteName);
            }
        }
    }
}
