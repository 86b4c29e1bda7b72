/*
 * Holds page metadata such as title, description, image, language, site name and type, plus an
 * optional article publish date and a video URL.
 */
using System;

namespace Eltaria.DataObject.Common
{
    public class WebsiteOgTagsSdo
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string Image { get; set; }
        public string Language { get; set; }
        public string ArticleSource { get; set; }
        public DateTime? ArticlePublishDate { get; set; }
        public string ArticleVideoUrl { get; set; }
        public string SiteName { get; set; }
        public string Type { get; set; }
        public string OriginalUrl { get; set; }

        /// <summary>
        /// A null, empty or whitespace-only video URL counts as no video.
        /// </summary>
        public bool HasVideo()
        {
            return !string.IsNullOrWhiteSpace(ArticleVideoUrl);
        }
    }
}
