/*
 * Fills a calendar tile for a scheduled post, using the post view model reached through the Event
 * of the CalendarDayViewModel held as DataContext. InitScheduledPostCell returns without touching
 * the views when that chain yields null. Otherwise it writes the schedule labels, then the network
 * icon, media, state and title, and attaches a click handler that passes the day's Event to the
 * edit command it was given. Most optional fields switch their view between Visible and Gone
 * depending on whether a value is present.
 */
using System;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Bindings.Generic;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView;
using Renlaro.Eltaria.Mobile.Droid.Converters;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Commands;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Calendar.SubViewModels;
using Eltaria.Mobile.Theme;
using StringExtensions = Eltaria.Mobile.Common.Extensions.StringExtensions;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Calendar.Adapters
{
    /// <summary>
    /// Represents a binding set for a post tile in the calendar.
    /// </summary>
    class CalendarEventPostViewHolder : StaticBindableRecyclerViewHolder
    {
        /// <summary>
        /// Replaced on each successful bind and run by the tile's click handler.
        /// </summary>
        private IMvxAsyncCommand<CalendarItemViewModel> GoToEditPostCommand;

        public CalendarEventPostViewHolder(View itemView, IMvxAndroidBindingContext context, StaticBindingSet staticBindingSet) : base(itemView, context, staticBindingSet)
        {
        }

        public void InitScheduledPostCell(IMvxAsyncCommand<CalendarItemViewModel> goToEditPostCommand)
        {
            // This is null when DataContext is not a CalendarDayViewModel or when its Event or
            // UGCVm is missing. In that case the views and the click handler are left as they
            // were.
            var scheduledUgcVm = GetScheduledUGCViewModel();

            if (scheduledUgcVm == null)
            {
                return;
            }

            InitScheduleData(scheduledUgcVm);
            InitPostData(scheduledUgcVm);

            GoToEditPostCommand = goToEditPostCommand;
            // Removing before adding keeps exactly one handler however many times a recycled
            // holder is rebound.
            ItemView.Click -= ItemView_Click;
            ItemView.Click += ItemView_Click;
        }

        private void ItemView_Click(object sender, EventArgs e)
        {
            // The edit command receives the whole Event item, not the UGC view model the views
            // were filled from.
            if (DataContext is CalendarDayViewModel calendarDayVm)
            {
                if (calendarDayVm.Event != null)
                {
                    GoToEditPostCommand.ExecuteAsync(calendarDayVm.Event);
                }
            }
        }

        private void InitScheduleData(CalendarUGCViewModel ugcViewModel)
        {
            var scheduledTimeLabel = ItemView.FindViewById<TextView>(Resource.Id.content_view_scheduled_post_title);

            if (scheduledTimeLabel != null)
            {
                scheduledTimeLabel.Text = ugcViewModel.ScheduledTimeLabel;
            }

            var postTypeLabel = ItemView.FindViewById<TextView>(Resource.Id.content_view_scheduled_post_network);

            if (postTypeLabel != null)
            {
                // An empty or null type label hides the view rather than leaving a blank line.
                if (StringExtensions.IsNotNullOrEmpty(ugcViewModel.UgcTypeLabel))
                {
                    postTypeLabel.Visibility = ViewStates.Visible;
                    postTypeLabel.Text = ugcViewModel.UgcTypeLabel;
                }
                else
                {
                    postTypeLabel.Visibility = ViewStates.Gone;
                }
            }

            var scheduleTimeLabel = ItemView.FindViewById<TextView>(Resource.Id.content_view_scheduled_post_time);

            if (scheduleTimeLabel != null)
            {
                // In calendar display the separate time label is hidden. This return only ends the
                // method, because this is its last step.
                if (ugcViewModel.IsCalendarDisplay)
                {
                    scheduleTimeLabel.Visibility = ViewStates.Gone;
                    return;
                }

                // ToShortTimeString uses the current culture's short time pattern, for example
                // 14:30 or 2:30 PM.
                scheduleTimeLabel.Text = ugcViewModel.ScheduledTime.ToShortTimeString();
                scheduleTimeLabel.Visibility = ViewStates.Visible;
            }
        }

        private void InitPostData(CalendarUGCViewModel ugcViewModel)
        {
            InitPostTypeIcon(ugcViewModel);
            InitPostMedias(ugcViewModel);

            var stateLabel = ItemView.FindViewById<TextView>(Resource.Id.content_view_scheduled_post_state);

            if (stateLabel != null)
            {
                // The enum's default value counts as no state and hides the label. Any other state
                // gets its text from UgcStatusToLabel and its styling from
                // StateRoundedColorViewTargetBinding.
                if (ugcViewModel.State != default)
                {
                    stateLabel.Visibility = ViewStates.Visible;
                    stateLabel.Text = new UgcStatusToLabel().Convert(ugcViewModel.State, typeof(string), null, null) as string;
                    new StateRoundedColorViewTargetBinding(stateLabel).SetValue(ugcViewModel.State);
                }
                else
                {
                    stateLabel.Visibility = ViewStates.Gone;
                }
            }

            var postTitleLabel = ItemView.FindViewById<TextView>(Resource.Id.content_view_scheduled_post_info);

            if (postTitleLabel != null)
            {
                if (StringExtensions.IsNotNullOrEmpty(ugcViewModel.Title))
                {
                    postTitleLabel.Visibility = ViewStates.Visible;
                    postTitleLabel.Text = ugcViewModel.Title;
                }
                else
                {
                    postTitleLabel.Visibility = ViewStates.Gone;
                }
            }
        }

        private void InitPostMedias(CalendarUGCViewModel ugcViewModel)
        {
            var postImage = ItemView.FindViewById<ImageView>(Resource.Id.content_view_scheduled_post_image);

            if (postImage != null)
            {
                // An image is loaded through UrlImageViewTargetBinding only for a non-empty URL.
                // Otherwise the image view is hidden without clearing its drawable.
                if (StringExtensions.IsNotNullOrEmpty(ugcViewModel.ImageUrl))
                {
                    postImage.Visibility = ViewStates.Visible;
                    new UrlImageViewTargetBinding(postImage).SetValue(ugcViewModel.ImageUrl);
                }
                else
                {
                    postImage.Visibility = ViewStates.Gone;
                }
            }

            var playVideoIcon = ItemView.FindViewById<ImageView>(Resource.Id.content_view_scheduled_post_play_icon);

            if (playVideoIcon != null)
            {
                // The play icon depends only on IsVideo, whether or not an image is shown.
                playVideoIcon.Visibility = (ugcViewModel.IsVideo) ? ViewStates.Visible : ViewStates.Gone;
            }

            var multiphotoLabel = ItemView.FindViewById<TextView>(Resource.Id.content_view_scheduled_post_multiphoto);

            if (multiphotoLabel != null)
            {
                if (ugcViewModel.IsMultiphoto)
                {
                    multiphotoLabel.Visibility = ViewStates.Visible;
                    multiphotoLabel.Text = ugcViewModel.IsMultiphotoLabel;
                }
                else
                {
                    multiphotoLabel.Visibility = ViewStates.Gone;
                }
            }
        }

        private void InitPostTypeIcon(CalendarUGCViewModel ugcVm)
        {
            var postTypeIcon = ItemView.FindViewById<ImageView>(Resource.Id.content_view_scheduled_post_icon);

            if (postTypeIcon != null)
            {
                // Facebook chooses between a post icon and a story icon, while Twitter and
                // Instagram have one icon each. Any other type leaves the current image in place,
                // though it is still tinted below.
                switch (ugcVm.PostSocType)
                {
                    case global::Eltaria.DataObject.Post.PostSocTypeSdo.Facebook:
                        {
                            // A null subtype is replaced by the enum's default value and goes
                            // through the same switch. Any value that matches no case falls back
                            // to the plain Facebook icon.
                            switch (ugcVm.PostSocSubType ?? default)
                            {
                                case global::Eltaria.DataObject.Post.PostSocSubtypeSdo.FacebookPost:
                                    postTypeIcon.SetImageResource(Resource.Drawable.social_facebook_24dp);
                                    break;
                                case global::Eltaria.DataObject.Post.PostSocSubtypeSdo.FacebookStory:
                                    postTypeIcon.SetImageResource(Resource.Drawable.social_facebook_story_24dp);
                                    break;
                                default:
                                    postTypeIcon.SetImageResource(Resource.Drawable.social_facebook_24dp);
                                    break;
                            }
                            break;
                        }
                    case global::Eltaria.DataObject.Post.PostSocTypeSdo.Twitter:
                        postTypeIcon.SetImageResource(Resource.Drawable.social_twitter_24dp);
                        break;
                    case global::Eltaria.DataObject.Post.PostSocTypeSdo.Instagram:
                        postTypeIcon.SetImageResource(Resource.Drawable.social_instagram_24dp);
                        break;
                    default:
                        break;
                }

                // SrcIn paints every non-transparent pixel of the icon with the theme's buttons
                // color while keeping its alpha, so all network icons share that color.
                postTypeIcon.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
            }
        }

        private CalendarUGCViewModel GetScheduledUGCViewModel()
        {
            // In this null-conditional chain any missing link yields null, which
            // InitScheduledPostCell treats as nothing to bind.
            return (DataContext as CalendarDayViewModel)?.Event?.UGCVm;
        }
    }
}
