/*
 * Carries a URL submitted by a user with its title, description, target channels, share flag,
 * language, and optional image and video URLs.
 */
using System;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Ugc
{
    public class SubmittedUrl
    {
        public string Url { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public IList<Guid> ChannelsList { get; set; }
        public bool IsShareable { get; set; }
        public string Language { get; set; }

        /* New fields coming from extension */
        public string ImageUrl { get; set; }
        public string VideoUrl { get; set; }
    }
}
