/*
 * When the bound flag becomes true, passes the image currently shown in an ImageView to the image
 * gallery client's DownloadMedia. If that reports success, it shows a short info toast.
 */
using System;
using Android.Graphics.Drawables;
using Android.Widget;
using MvvmCross;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class TriggerDownloadImageViewTargetBinding
        : MvxAndroidTargetBinding<Android.Widget.ImageView, bool?>
    {
        public TriggerDownloadImageViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        /// <summary>
        /// Being async void, the method returns to MvvmCross at the first await, and the download
        /// finishes after SetValueImpl has returned.
        /// </summary>
        protected override async void SetValueImpl(Android.Widget.ImageView target, bool? value)
        {
            if (target is not null && value.HasValue && value.Value)
            {
                // Only a BitmapDrawable is handed on; if the view shows another drawable type or
                // nothing, no download or toast happens.
                if (target.Drawable is BitmapDrawable bitmapDrawable && bitmapDrawable != null)
                {
                    var isMediaSaved = await XService.Instance.ImageGalleryClient.DownloadMedia(bitmapDrawable);

                    // A false result ends the method without a toast.
                    if (isMediaSaved)
                    {
                        ToastMessagingService.Instance.SendToast(this,
                                                                ToastMessageType.Info,
                                                                ImageGalleryStrings.TxtImageDownloaded,
                                                                MvxMsgToast.ToastLength.Short,
                                                                ToastDestination.Fragment);
                    }
                }
            }
        }
    }
}
