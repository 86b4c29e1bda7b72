/*
 * Gives the display text for a post's publication state, read from MyContent text properties, for
 * binding to a status label. It covers the same states that UgcStatusToColorConverter colours,
 * plus the two processing states. Each of the eleven named states has its own string.
 */
using System;
using System.Globalization;
using MvvmCross.Converters;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Converters
{
    public class UgcStatusToLabel : MvxValueConverter<PostSocStateSdo, string>
    {
        protected override string Convert(PostSocStateSdo value, Type targetType, object parameter, CultureInfo culture)
        {
            // Hidden uses the hidden-draft label text. Any state not listed gives an empty label
            // instead of throwing.
            switch (value)
            {
                case PostSocStateSdo.draft:
                    return MyContent.TxtDraftLabel;

                case PostSocStateSdo.waitingvalidation:
                    return MyContent.TxtAwaitingLabel;

                case PostSocStateSdo.refused:
                    return MyContent.TxtRefusedLabel;

                case PostSocStateSdo.Scheduled:
                    return MyContent.TxtScheduledLabel;

                case PostSocStateSdo.published:
                    return MyContent.TxtPublishedLabel;

                case PostSocStateSdo.archived:
                    return MyContent.TxtArchivedLabel;

                case PostSocStateSdo.deleted:
                    return MyContent.TxtDeletedLabel;

                case PostSocStateSdo.hiddendraft:
                    return MyContent.TxtHiddenDraftLabel;

                // Both processing states have labels here but no case in the colour converter, so
                // they show their own text on a grey badge.
                case PostSocStateSdo.processing:
                    return MyContent.TxtProcessingLabel;

                case PostSocStateSdo.processingerror:
                    return MyContent.TxtProcessingErrorLabel;

                case PostSocStateSdo.none:
                    // None has its own label text, unlike the default branch, which returns an
                    // empty string.
                    return MyContent.TxtNoneLabel;

                default:
                    return string.Empty;
            }
        }
    }
}
