/*
 * Builds a post's attribution and age text. User-submitted and shared post types get a label, the
 * author and, on a new line, a relative time. Other types get the relative time alone, and a null
 * post gives an empty string.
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
    public class PostToPublishedByOnConverter :
        MvxValueConverter<global::Eltaria.DataObject.Post.EltariaPostSdo, string>
    {
        protected override string Convert(global::Eltaria.DataObject.Post.EltariaPostSdo value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                string publishedByWord = string.Empty;

                // Picture, External and Photo take the submitted-by label, while YammerGroupShare,
                // YammerShare and Share take the published-by label.
                switch (value.PostSocType)
                {
                    case PostSocTypeSdo.Picture:
                    case PostSocTypeSdo.External:
                    case PostSocTypeSdo.Photo:
                        publishedByWord = PostStrings.TxtUscSubmittedByLabel;
                        break;

                    case PostSocTypeSdo.YammerGroupShare:
                    case PostSocTypeSdo.YammerShare:
                    case PostSocTypeSdo.Share:
                        publishedByWord = PostStrings.TxtUscPublishedByLabel;
                        break;

                    default:
                        // This path applies TimeAgoUtc to the date part of CreateAt only, while
                        // the labelled path below passes the full timestamp.
                        return value.CreateAt.Date.TimeAgoUtc();
                }

                // For example, a Share post yields the published-by label, a space, the author,
                // then a newline and the relative time.
                return publishedByWord + " " + value.PostSocAuthor + "\n" + value.CreateAt.TimeAgoUtc();
            }
            return string.Empty;
        }
    }
}
