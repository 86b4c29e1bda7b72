/*
 * Fills a calendar tile for a scheduled share, using the share view model reached through the
 * Event of the CalendarDayViewModel held as DataContext. InitScheduledShareCell returns early when
 * that chain yields null. Otherwise it writes the schedule labels, then the media, network icon
 * and texts, then the cancel button, and attaches a tap handler that passes the Event to the share
 * command it was given. Both click handlers read DataContext when clicked, so they act on the item
 * bound at that moment rather than the one bound when they were attached.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView;
using Renlaro.Eltaria.Mobile.Droid.Converters;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Commands;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Calendar.SubViewModels;
using Eltaria.Mobile.Theme;
using StringExtensions = Eltaria.Mobile.Common.Extensions.StringExtensions;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Calendar.Adapters
{
    /// <summary>
    /// Represents a binding set for a share tile in the calendar.
    /// </summary>
    class CalendarEventShareViewHolder : StaticBindableRecyclerViewHolder
    {
        /// <summary>
        /// Replaced on each successful bind and run by the tile's click handler.
        /// </summary>
        private IMvxAsyncCommand<CalendarItemViewModel> GoToSharePostCommand;

        public CalendarEventShareViewHolder(View itemView, IMvxAndroidBindingContext context, StaticBindingSet staticBindingSet) : base(itemView, context, staticBindingSet)
        {
        }

        public void InitScheduledShareCell(IMvxAsyncCommand<CalendarItemViewModel> goToSharePostCommand)
        {
            // This is null when DataContext is not a CalendarDayViewModel or has no Event or
            // ShareVm. In that case the views and handlers stay as they were.
            var scheduledShareVm = GetScheduledShareViewModel();

            if (scheduledShareVm == null)
            {
                return;
            }

            InitScheduleData(scheduledShareVm);
            InitShareData(scheduledShareVm);
            InitButtons(scheduledShareVm);

            GoToSharePostCommand = goToSharePostCommand;
            // Unsubscribing first keeps exactly one handler however many times a recycled holder
            // is rebound.
            ItemView.Click -= ItemView_Click;
            ItemView.Click += ItemView_Click;
        }

        private void ItemView_Click(object sender, EventArgs e)
        {
            if (DataContext is CalendarDayViewModel calendarDayVm)
            {
                if (calendarDayVm.Event != null)
                {
                    // The command gets the whole Event item, not the ShareVm used to fill the
                    // views.
                    GoToSharePostCommand.ExecuteAsync(calendarDayVm.Event);
                }
            }
        }

        private void InitScheduleData(CalendarShareViewModel shareViewModel)
        {
            var scheduledTimeLabel = ItemView.FindViewById<TextView>(Resource.Id.content_view_scheduled_post_title);

            if (scheduledTimeLabel != null)
            {
                scheduledTimeLabel.Text = shareViewModel.ScheduledTimeLabel;
            }

            var scheduleTimeLabel = ItemView.FindViewById<TextView>(Resource.Id.content_view_scheduled_post_time);

            if (scheduleTimeLabel != null)
            {
                // Calendar display hides the time label. The return only ends this method, because
                // this is its last step.
                if (shareViewModel.IsCalendarDisplay)
                {
                    scheduleTimeLabel.Visibility = ViewStates.Gone;
                    return;
                }

                scheduleTimeLabel.Text = shareViewModel.ScheduledTime.ToShortTimeString();
                scheduleTimeLabel.Visibility = ViewStates.Visible;
            }
        }

        private void InitShareData(CalendarShareViewModel shareViewModel)
        {
            InitShareMedias(shareViewModel);

            var postTypeIcon = ItemView.FindViewById<ImageView>(Resource.Id.content_view_scheduled_post_icon);

            if (postTypeIcon != null)
            {
                // The generic share icon, which is kept for MainSocial and wechat.
                var iconId = Resource.Drawable.social_others_share_24dp;

                if (shareViewModel.ShareTargetNetwork != global::Eltaria.DataObject.SocialNetwork.SocialNetworkNameSdo.MainSocial &&
                    shareViewModel.ShareTargetNetwork != global::Eltaria.DataObject.SocialNetwork.SocialNetworkNameSdo.wechat)
                {
                    // For other networks the drawable name is built from the lowercased enum name.
                    // For example, a value named Example gives social_example_share_24dp, which
                    // ToDrawableResourceId turns into the id.
                    iconId = $"social_{shareViewModel.ShareTargetNetwork.ToString().ToLowerInvariant()}_share_24dp".ToDrawableResourceId();
                }

                // The drawable is resolved through AndroidService.Instance.Context rather than the
                // item view's own context.
                postTypeIcon.SetImageDrawable(ContextCompat.GetDrawable(AndroidService.Instance.Context, iconId));
            }

            var targetNetworkLabel = ItemView.FindViewById<TextView>(Resource.Id.content_view_scheduled_post_network);

            if (targetNetworkLabel != null)
            {
                targetNetworkLabel.Text = shareViewModel.ShareTargetNetworkLabel;
            }

            var stateLabel = ItemView.FindViewById<TextView>(Resource.Id.content_view_scheduled_post_state);

            if (stateLabel != null)
            {
                // Text and styling for the state label are handed to ScheduledStateHelper.
                ScheduledStateHelper.FormatTextView(stateLabel, shareViewModel.State);
            }

            var commentLabel = ItemView.FindViewById<TextView>(Resource.Id.content_view_scheduled_post_comment);

            if (commentLabel != null)
            {
                if (StringExtensions.IsNotNullOrEmpty(shareViewModel.Comment))
                {
                    commentLabel.Visibility = ViewStates.Visible;
                    commentLabel.Text = shareViewModel.Comment;
                }
                else
                {
                    commentLabel.Visibility = ViewStates.Gone;
                }
            }

            var postTitleLabel = ItemView.FindViewById<TextView>(Resource.Id.content_view_scheduled_post_info);

            if (postTitleLabel != null)
            {
                // Unlike the comment, the post title is written even when it is empty, and this
                // label is never hidden here.
                postTitleLabel.Text = shareViewModel.PostTitle;
            }
        }

        private void InitShareMedias(CalendarShareViewModel shareViewModel)
        {
            var postImage = ItemView.FindViewById<ImageView>(Resource.Id.content_view_scheduled_post_image);

            if (postImage != null)
            {
                if (StringExtensions.IsNotNullOrEmpty(shareViewModel.ImageUrl))
                {
                    postImage.Visibility = ViewStates.Visible;
                    new UrlImageViewTargetBinding(postImage).SetValue(shareViewModel.ImageUrl);
                }
                else
                {
                    // Clearing the drawable as well as hiding the view keeps a recycled holder
                    // from holding the previous share's image.
                    postImage.SetImageDrawable(null);
                    postImage.Visibility = ViewStates.Gone;
                }
            }

            var playVideoIcon = ItemView.FindViewById<ImageView>(Resource.Id.content_view_scheduled_post_play_icon);

            if (playVideoIcon != null)
            {
                // A video forces the image area visible even when no URL was loaded. Without a URL
                // that area was cleared above and shows no image.
                if (shareViewModel.IsVideo)
                {
                    playVideoIcon.Visibility = ViewStates.Visible;

                    if (postImage != null)
                    {
                        postImage.Visibility = ViewStates.Visible;
                    }
                }
                else
                {
                    playVideoIcon.Visibility = ViewStates.Gone;
                }
            }

            var multiphotoLabel = ItemView.FindViewById<TextView>(Resource.Id.content_view_scheduled_post_multiphoto);

            if (multiphotoLabel != null)
            {
                if (shareViewModel.IsMultiphoto)
                {
                    multiphotoLabel.Visibility = ViewStates.Visible;
                    multiphotoLabel.Text = shareViewModel.IsMultiphotoLabel;
                }
                else
                {
                    multiphotoLabel.Visibility = ViewStates.Gone;
                }
            }
        }

        private void InitButtons(CalendarShareViewModel shareViewModel)
        {
            var cancelShareBtn = ItemView.FindViewById<TextView>(Resource.Id.content_view_scheduled_post_cancel);

            if (cancelShareBtn != null)
            {
                // The cancel button appears only when ShouldDisplayCancelShare is true. Its
                // handler is reattached in the same remove-then-add way as the tile's, so it stays
                // single.
                if (shareViewModel.ShouldDisplayCancelShare)
                {
                    cancelShareBtn.Text = global::Eltaria.Mobile.EmbeddedResources.Ugc.TxtCancelShareTitle;
                    cancelShareBtn.Visibility = ViewStates.Visible;
                    cancelShareBtn.Click -= OnCancelShareClick;
                    cancelShareBtn.Click += OnCancelShareClick;
                }
                else
                {
                    cancelShareBtn.Visibility = ViewStates.Gone;
                }
            }
        }

        private CalendarShareViewModel GetScheduledShareViewModel()
        {
            return (DataContext as CalendarDayViewModel)?.Event?.ShareVm;
        }

        private void OnCancelShareClick(object sender, EventArgs e)
        {
            if (DataContext is CalendarDayViewModel calendarDayVm)
            {
                // The cancel command is taken from the ShareVm bound at click time, and it
                // receives that ShareVm's EventId.
                if (calendarDayVm.Event != null && calendarDayVm.Event?.ShareVm != null)
                {
                    calendarDayVm.Event.ShareVm.CancelShareCommand.ExecuteAsync(calendarDayVm.Event.ShareVm.EventId);
                }
            }            
        }
    }
}
