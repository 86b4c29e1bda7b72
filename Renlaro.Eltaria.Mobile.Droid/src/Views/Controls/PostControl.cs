/*
 * Converts a post data object into a flat PostItem view model. PostItemFormater.FormatPost first
 * copies the fields shared by every usage. A switch on PostItemUsage then picks the image size and
 * the logo, and decides which text moves into the social-network name slot. Last, an empty title
 * is filled from the description. The Context is optional: without it the network icon id is 0 and
 * no logo URL is set.
 */
using System;

using Android.Content;
using Android.Runtime;

using Eltaria.DataObject.Extensions;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls
{
    public class PostControl
    {
        public class PostItem
        {
            public string Title { get; set; }
            public string Description { get; set; }
            public string SocialNetworkName { get; set; }
            /// <summary>
            /// Holds an Android drawable resource id, not a URL. It is 0 when there is no context
            /// or when GetIdentifier finds no matching drawable.
            /// </summary>
            public int SocialNetworkNameSdoIconUrl { get; set; }
            public string ImageUrl { get; set; }
            public DateTime PostDate { get; set; }
            public bool IsInternalContent { get; set; }
            public int CommentsCount { get; set; }
            public bool IsMedia { get; set; }
            public string PostLogoUrl { get; set; }
        }

        public class PostItemFormater
        {
            public static PostItem FormatPost(
                global::Eltaria.DataObject.Post.EltariaPostSdo originalPost, PostItemUsage usage, Context context)
            {
                // A null post yields null rather than an empty item, so callers must handle null.
                if (originalPost==null)
                {
                    return null;
                }

                var result = new PostItem
                {
                    PostDate = originalPost.CreateAt,
                    Title = originalPost.Title ,
                    Description = originalPost.WallText(),
                    IsMedia = originalPost.IsMedia,
                    IsInternalContent = originalPost.IsInternalContent,
                    SocialNetworkName = originalPost.SocialAccountDisplayName,
                    CommentsCount = originalPost.CommentNumber,
                    SocialNetworkNameSdoIconUrl = context?.Resources.GetIdentifier( "social_" + originalPost.SocialNetwork().ToLowerString() + "_logo_36dp","drawable", context.PackageName) ?? 0
                };

                switch (usage)
                {
                    case PostItemUsage.Wall:
                        // Wall prefers the extra-large image and falls back to the content
                        // thumbnail when that is blank.
                        result.ImageUrl = originalPost.GetImageUrl(MediaSize.ExtraLarge);
                        if (string.IsNullOrWhiteSpace(result.ImageUrl))
                        {
                            result.ImageUrl = originalPost.ContentImageThumbnailUrl;
                        }

                        if (context!=null)
                        {
                            var fallbackResId = context.Resources.GetIdentifier("social_" + originalPost.SocialNetwork().ToLowerString() + "_logo_36dp", "drawable", context.PackageName);

                            result.PostLogoUrl = !string.IsNullOrWhiteSpace(originalPost.AccountProfilePicture) ? originalPost.AccountProfilePicture : "drawable://"+fallbackResId;
                        }

                        // When the display name is blank, the title takes the name slot and is
                        // cleared. The final step below then promotes the description into the
                        // title.
                        if (string.IsNullOrWhiteSpace(result.SocialNetworkName))
                        {
                            result.SocialNetworkName = originalPost.Title;
                            result.Title = "";
                        }

                        break;

                    case PostItemUsage.NotificationDetail:
                    case PostItemUsage.MySocialActivity:
                        // Uses the medium image, with no thumbnail fallback in these usages.
                        result.ImageUrl = originalPost.GetImageUrl(MediaSize.Medium);

                        // Internal posts and Newsfeed posts show their title as the network name.
                        if (originalPost.IsInternalContent || originalPost.SocialNetwork() == SocialNetworkNameSdo.Newsfeed)
                        {
                            result.SocialNetworkName = originalPost.Title;
                            result.Title = "";
                        }
                        break;

                    default:
                        // Any value outside the three enum members throws.
                        throw new ArgumentOutOfRangeException(nameof(usage), usage,  null);
                }

                // This runs after the switch, so a title cleared by either branch is replaced.
                // Trace: a Wall post with a blank display name, title "Hi" and wall text "Body"
                // ends with name "Hi", title "Body" and description "".
                if (string.IsNullOrWhiteSpace(result.Title))
                {
                    result.Title = result.Description;
                    result.Description = "";
                }

                return result;
            }
        }

        /// <summary>
        /// Selects the branch that FormatPost takes.
        /// </summary>
        public enum PostItemUsage
        {
            Wall,
            NotificationDetail,
            MySocialActivity
        }

    }
}
