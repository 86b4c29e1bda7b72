/*
 * Fills a notification's ImageView from its MainImagePath and chooses how to render it by
 * notification type. Moderation notifications load a circle-cropped image into an invisible view
 * and reveal it only from the success callback of the Glide listener, tinted with the campaign
 * background colour when one is set. Campaign mention, campaign reminder and upload-completed
 * notifications show a circle-cropped image with a profile picture fallback. All other types load
 * the image as is.
 */
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Listeners;
using Bumptech.Glide;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ApiExtended;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class NotificationImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, NotificationExtended>
    {
        public NotificationImageViewTargetBinding(Android.Widget.ImageView target) : base(target)
        {
        }

        /// <summary>
        /// Each call clears the previous Glide request first. When MainImagePath is blank nothing
        /// is loaded, and the view's visibility is left as it was.
        /// </summary>
        protected override void SetValueImpl(Android.Widget.ImageView target, NotificationExtended value)
        {
            if(target != null && value != null)
            {
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Clear(target);
                switch (value.TypeNotif)
                {
                    case global::Eltaria.DataObject.Notifications.Notification.NotificationType.Moderation:
                        if (value.MainImagePath.IsNotNullOrWhiteSpace())
                        {
                            // Invisible keeps the view's layout space while the image loads. If
                            // the load fails the view stays invisible, because the failure
                            // callback does nothing.
                            target.Visibility = ViewStates.Invisible;
                            GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                                .Load(value.MainImagePath)
                                .CircleCrop()
                                .Listener(new GlideRequestListener(onFailedAction: () =>
                                {

                                }, onSuccessAction: () =>
                                {
                                    // The success callback checks the captured view and
                                    // notification again before using them.
                                    if (target != null)
                                    {
                                        if(value != null && value.CampaignBackgroundColor.IsNotNullOrWhiteSpace())
                                        {
                                            // SetTint recolours the view's current drawable with
                                            // CampaignBackgroundColor, converted by
                                            // ToAndroidColor.
                                            target.Drawable.SetTint(value.CampaignBackgroundColor.ToAndroidColor());
                                        }
                                        target.Visibility = ViewStates.Visible;
                                    }
                                })).Into(target);
                        }
                        break;
                    case global::Eltaria.DataObject.Notifications.Notification.NotificationType.CampaignMentionReceived:
                    case global::Eltaria.DataObject.Notifications.Notification.NotificationType.CampaignReminder:
                    case global::Eltaria.DataObject.Notifications.Notification.NotificationType.UploadCompleted:
                        if (value.MainImagePath.IsNotNullOrWhiteSpace())
                        {
                            // These three types share the circle crop and fall back to
                            // icon_profile_pic if the image cannot be loaded.
                            target.Visibility = ViewStates.Visible;
                            GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                                .Load(value.MainImagePath)
                                .Apply(
                                    new Bumptech.Glide.Request.RequestOptions()
                                        .CircleCrop()
                                        .Error(Resource.Drawable.icon_profile_pic)
                                )
                                .Into(target);
                        }
                        break;
                    default:
                        if (value.MainImagePath.IsNotNullOrWhiteSpace())
                        {
                            target.Visibility = ViewStates.Visible;
                            GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                                .Load(value.MainImagePath)
                                .Into(target);
                        }
                        break;
                }
            }
        }
    }
}
