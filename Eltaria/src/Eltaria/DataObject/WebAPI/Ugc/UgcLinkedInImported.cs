/*
 * Holds the settings for importing a LinkedIn post as user-generated content, and ToUgcContent
 * builds an UgcContent from them. The post's key, type, account, URL, text, images and document or
 * video flags come from the SocialNetworkUgcPostSdo argument. Dates, share permission, channels
 * and submission state come from this request.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Ugc;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork.Ugc;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.Ugc
{
    public class UgcLinkedInImported
    {
        // Required Post parameters
        public string FeedAccountId { get; set; }
        public string PostKey { get; set; }
        public DateTime Date { get; set; }

        // Optional Post parameters
        public DateTime? EndDate { get; set; }
        /// <summary>
        /// Unless the client sets a state, the content is submitted as published.
        /// </summary>
        public PostSocStateSdo SubmissionState { get; set; } = PostSocStateSdo.published;
        public bool IsShareable { get; set; }
        public List<Guid> Channels { get; set; }
        public List<Guid> ChannelCategoryList { get; set; }

        /// <summary>
        /// Create an UgcContent from this request for the specified PoT
        /// </summary>
        /// <param name="feedAccountId"></param>
        /// <param name="potId"></param>
        /// <param name="post"></param>
        /// <param name="subType"></param>
        /// <param name="externalNetwork"></param>
        /// <returns></returns>
        public UgcContent ToUgcContent(string feedAccountId, Guid potId, SocialNetworkUgcPostSdo post, PostSocSubtypeSdo subType, string externalNetwork)
        {

            // post must not be null, since its members are read directly. ExternalAccountId falls
            // back to the feedAccountId argument when post.Account is null, empty or whitespace.
            // PostType is always usc, whatever subType is passed.
            var postContent = new UgcContent()
            {
                ContentId = potId,
                ExternalPostKey = post.Id,
                ExternalNetwork = externalNetwork,
                ExternalPostType = post.PostType,
                ExternalAccountId = string.IsNullOrWhiteSpace(post.Account) ? feedAccountId : post.Account,
                UrlContent = post.PostUrl,
                Title = post.Title,
                Description = post.Text,
                PublishDate = this.Date,
                EndDate = this.EndDate,
                UrlImage = post.Image,
                UrlImages = post.Images,
                ShareAllowed = this.IsShareable,
                Channels = this.Channels,
                ChannelCategoryList = this.ChannelCategoryList,
                PostType = PostSocTypeSdo.usc,
                SubType = subType,
                SubmissionState = this.SubmissionState,
                IsLinkedinDocument = post.IsDocument,
                IsLinkedinVideo = post.IsVideo
            };

            // Returns the new content object, with ContentId set to the given potId.
            return postContent;
        }
    }
}
