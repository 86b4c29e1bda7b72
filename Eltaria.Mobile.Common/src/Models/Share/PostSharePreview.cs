using System;

namespace Eltaria.Mobile.Common.Models.Share
{
    /// <summary>
    /// What a shared post looks like on the network: title, text, image and caption, the link it
    /// points at, whether it is posted as the user's own, and the post content it comes from.
    /// </summary>
    public class PostSharePreview
    {
        public PostSharePreview()
        {
        }

        public PostSharePreview(string title, string description, string imageUrl, string caption = null, string url = null,
            bool? IsPostAsYourOwn = null, Guid? PostSocContentId = null)
        {
            Title = title;
            Description = description;
            ImageUrl = imageUrl;
            Caption = caption;
            Url = url;
            this.IsPostAsYourOwn = IsPostAsYourOwn;
            this.PostSocContentId = PostSocContentId;
        }

        public string Title { get; set; }

        public string Description { get; set; }

        public string ImageUrl { get; set; }

        public string Caption { get; set; }

        public string Url { get; set; }

        public bool? IsPostAsYourOwn { get; set; }

        public Guid? PostSocContentId { get; set; }
    }
}
