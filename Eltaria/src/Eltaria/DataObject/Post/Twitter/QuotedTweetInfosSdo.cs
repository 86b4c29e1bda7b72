/*
 * Display data for a quoted tweet: its image, the author's name, display name and picture, the
 * text, the submitted URL, the creation time and whether it can be retweeted.
 */
using System;

namespace Eltaria.DataObject.Post.Twitter
{
    public class QuotedTweetInfosSdo
    {
        public string ImageUrl { get; set; }        
        public string Username { get; set; }        
        public string UserDisplayName { get; set; }        
        public string UserImageUrl { get; set; }        
        public string Text { get; set; }
        public string SubmittedUrl { get; set; }
        public DateTime CreatedAt { get; set; }
        public bool CanBeRetweeted { get; set; }
    }
}
