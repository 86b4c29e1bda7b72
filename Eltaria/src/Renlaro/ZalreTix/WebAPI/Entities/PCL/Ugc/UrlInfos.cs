/*
 * Holds metadata read for a URL: title, description, image, language and site name, plus the
 * source, publish date and video URL for articles.
 */
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Ugc
{
    public class UrlInfos
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string Image { get; set; }
        public string Language { get; set; }

        public string ArticleSource { get; set; }        
        public DateTime? ArticlePublishDate { get; set; }        
        public string ArticleVideoUrl { get; set; }
        public string SiteName { get; set; }
    }
}
