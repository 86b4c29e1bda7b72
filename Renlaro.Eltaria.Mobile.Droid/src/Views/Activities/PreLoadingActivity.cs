/*
 * Shows the themed splash screen while the preloading view model runs. Creating the activity sets
 * the splash layout, colours the background, logo, loader and progress bar from the theme
 * services, and registers the notification channel. With NoHistory, SingleTask and
 * ClearTaskOnLaunch, the activity is left out of the back stack and its task is reset on launch,
 * and Back sends the task to the background rather than closing this screen.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Adapters;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ProgressBar;
using Renlaro.Eltaria.Mobile.Droid.DataAccess.Mappers;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Services;
using Bumptech.Glide;
using Bumptech.Glide.Load.Resource.Bitmap;
using Bumptech.Glide.Load.Resource.Drawable;
using Bumptech.Glide.Request;
using Bumptech.Glide.Request.Transition;
using MvvmCross.Platforms.Android.Presenters;
using Eltaria.DataObject.Device;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Account;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels;
using Eltaria.Mobile.Core.ViewModels.Account;
using Eltaria.Mobile.Core.ViewModels.Preloading;
using Color = Android.Graphics.Color;
using Uri = Android.Net.Uri;
using View = Android.Views.View;
using Xamarin.Essentials;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Activities
{
    [Activity(Name = "renlaro.eltaria.mobile.droid.dev.PreLoadingActivity",
        Theme = "@style/PreLoadingTheme",
        MainLauncher = false,
        Exported = true,
        ScreenOrientation = ScreenOrientation.Portrait, NoHistory = true,
        LaunchMode = LaunchMode.SingleTask, ClearTaskOnLaunch = true)]
    public class PreLoadingActivity : BaseActivity<PreLoadingViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Any failure in the layout or channel setup is logged and then rethrown, so activity
            // creation still fails visibly. Theming errors inside SetCustomColors are caught there
            // and do not reach this handler.
            try
            {
                SetContentView(Resource.Layout.activity_pre_loading);

                SetCustomColors();
                InitializeNotificications();
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
                throw;
            }
        }

        /// <summary>
        /// Sends the whole task to the background rather than finishing the activity, so Back
        /// cannot interrupt preloading or leave an empty screen.
        /// </summary>
        public override void OnBackPressed()
        {
            MoveTaskToBack(true);
        }

        /// <summary>
        /// Notification channels only exist from Android 8.0 (API 26, BuildVersionCodes.O), so
        /// older devices return early and post notifications without a channel.
        /// </summary>
        public void InitializeNotificications()
        {
            if (Build.VERSION.SdkInt < BuildVersionCodes.O)
                return;


            // Builds the channel from the configured id, name and description at default
            // importance. The id must match the one that notifications use later, or they will not
            // show on API 26 and above.
            var channel = new NotificationChannel(
                EltariaFirebaseConfig.ChannelId,
                EltariaFirebaseConfig.ChannelName,
                NotificationImportance.Default)
            {
                Description = EltariaFirebaseConfig.ChannelDescription
            };

            var notificationManager = (NotificationManager)GetSystemService(NotificationService);
            notificationManager.CreateNotificationChannel(channel);
        }

        /// <summary>
        /// Every view lookup is null-checked, so a layout that lacks one of these ids just skips
        /// that part of the theming. Any exception is logged and swallowed, which leaves the
        /// default colours and images in place.
        /// </summary>
        void SetCustomColors()
        {
            try
            {
                //Splash screen
                var layoutSplash = FindViewById(Resource.Id.layoutSplashContainer);

                layoutSplash?.SetBackgroundColor(ThemeService.Instance.SplashBackgroundColor.ToAndroidColor());

                //Logo
                var imageLogo = FindViewById<ImageView>(Resource.Id.imgViewLogo);


                // With no custom splash URL, the bundled splash drawable is loaded at immediate
                // priority. Otherwise the remote image loads with that drawable as the placeholder
                // and cross-fades over it. Cross-fade is enabled so the placeholder fades out
                // instead of showing behind a transparent image.
                if (imageLogo != null)
                {
                    if (CustomThemeService.Instance.SplashUrl.IsNullOrWhiteSpace())
                    {
                        Glide.With(this)
                            .Load(Resource.Drawable.imgsplash)
                            .Apply(new RequestOptions().SetPriority(Priority.Immediate))
                            .Into(imageLogo);
                    }
                    else
                    {
                        var factory = new DrawableCrossFadeFactory.Builder()
                            .SetCrossFadeEnabled(true).Build();

                        Glide.With(this)
                            .Load(CustomThemeService.Instance.SplashUrl)
                            .Apply(new RequestOptions().SetPriority(Priority.Immediate)
                                .Placeholder(Resource.Drawable.imgsplash))
                            .Transition(DrawableTransitionOptions.WithCrossFade(factory))
                            .Into(imageLogo);
                    }
                }

                //Loader
                var imageActivity = FindViewById<ImageView>(Resource.Id.imgProgressBar);

                // Tints the loader image with the theme's splash loader colour through the same
                // target binding the data-binding layer uses, applied once here by hand.
                if (imageActivity != null)
                {
                    var binding = new TintHexaImageViewTargetBinding(imageActivity);
                    binding.SetValue(ThemeService.Instance.SplashLoaderColor);
                }
                
                var progressLabel = FindViewById<TextView>(Resource.Id.label_progress);
                
                // The progress text is hidden on this screen, and only the bar stays visible.
                if (progressLabel != null)
                {
                    progressLabel.Visibility = ViewStates.Gone;
                }


                var progressBar = FindViewById<ProgressBar>(Resource.Id.progress_bar);

                if (progressBar != null)
                {
                    var binding = new ColorHexaProgressBarTargetBinding(progressBar);
                    binding.SetValue(ThemeService.Instance.SplashLoaderColor);
                }
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }
    }
}
