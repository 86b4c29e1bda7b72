/*
 * Produces the "published by" line for a post. For an eltaria post this is the submitted-by label
 * plus the author, or the source site's host when the post was relayed externally with a URL. A
 * post from any other network shows its social account display name.
 */
using MvvmCross.Converters;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.EmbeddedResources;
using System;
using System.Globalization;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class PostToPublishedByConverter :
        MvxValueConverter<global::Eltaria.DataObject.Post.EltariaPostSdo, string>
    {
        protected override string Convert(global::Eltaria.DataObject.Post.EltariaPostSdo value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return string.Empty;
            }

            if (value.SocialNetwork() == global::Eltaria.DataObject.SocialNetwork.SocialNetworkNameSdo.eltaria)
            {
                // This is user generated content
                string by;

                // Only External and Photo posts get a label; any other eltaria post type returns
                // an empty string.
                switch (value.PostSocType)
                {
                    case PostSocTypeSdo.External:
                    case PostSocTypeSdo.Photo:
                        by = PostStrings.TxtUscSubmittedByLabel;
                        break;

                    default:
                        return string.Empty;
                }

                if (value.State != null && value.State == PostSocStateSdo.RelayedExternally)
                {
                    if (value.PostUrl.IsNotNullOrWhiteSpace())
                    {
                        return new Uri(value.PostUrl).Host.Replace("www.", "");
                    }
                    else
                    {
                        // A relayed post without a URL falls back to the same label and author
                        // text as a post that was not relayed.
                        return by + " " + value.PostSocAuthor;
                    }
                }

                return by + " " + value.PostSocAuthor;
            }

            // A non-eltaria post skips all of the above and returns its display name unchanged,
            // which may itself be null.
            return value.SocialAccountDisplayName;

        }
    }
}
