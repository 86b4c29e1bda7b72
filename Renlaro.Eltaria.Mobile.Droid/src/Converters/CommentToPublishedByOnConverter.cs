/*
 * Builds the published-by line for a comment: the localized prefix, the creator's display name and
 * relative time from EditedAt, joined by single spaces.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class CommentToPublishedByOnConverter : MvxValueConverter<InternalContentPostCommentSdo, string>
    {
        protected override string Convert(InternalContentPostCommentSdo value, Type targetType, object parameter, CultureInfo culture)
        {
            return $"{PostStrings.TxtUscPublishedByLabel} {value.Creator.DisplayName} {value.EditedAt.TimeAgoUtc()}";
        }
    }
}
