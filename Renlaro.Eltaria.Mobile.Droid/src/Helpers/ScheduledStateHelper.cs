using System.Globalization;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Bindings.Generic;
using Renlaro.Eltaria.Mobile.Droid.Converters;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Schedule;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers
{
    /// <summary>
    /// Writes a scheduled share's state on a rounded badge, with the label and colour a content of
    /// the matching state gets: planned as scheduled, shared as published, an error as a
    /// processing error, a cancelled share with the cancel label in grey.
    /// </summary>
    public static class ScheduledStateHelper
    {
        public static void FormatTextView(TextView textView, PostScheduledStateSdo state)
        {
            var contentState = ToContentState(state);

            textView.Visibility = ViewStates.Visible;
            textView.Text = contentState == PostSocStateSdo.none
                ? Share.TxtScheduleCanceledToastLabel
                : new UgcStatusToLabel().Convert(contentState, typeof(string), null, CultureInfo.CurrentUICulture) as string;
            new StateRoundedColorViewTargetBinding(textView).SetValue(contentState);
        }

        private static PostSocStateSdo ToContentState(PostScheduledStateSdo state)
        {
            switch (state)
            {
                case PostScheduledStateSdo.SHARED:
                    return PostSocStateSdo.published;
                case PostScheduledStateSdo.ERROR:
                    return PostSocStateSdo.processingerror;
                case PostScheduledStateSdo.CANCELED:
                case PostScheduledStateSdo.SECURITY_CANCELED:
                    return PostSocStateSdo.none;
                default:
                    // Planned, and the obsolete waiting-for-treatment state, are still to come.
                    return PostSocStateSdo.Scheduled;
            }
        }
    }
}
