/*
 * Turns a drawable name into a white network icon on a round background colored for that network.
 * SetValueImpl looks the name up by reflection as a field of Resource.Drawable, falling back to a
 * default network icon, and loads the result with Glide. In the listener's second callback it sets
 * the shape background, a white SrcIn filter and the color that GetNtwColor picks by substring
 * match on the same name.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using AndroidX.Core.Content;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.GlobalCaches;
using Renlaro.Eltaria.Mobile.Droid.Listeners;
using MvvmCross.Platforms.Android.Binding.Target;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class TintedWhiteLocalImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, string>
    {
        public TintedWhiteLocalImageViewTargetBinding(Android.Widget.ImageView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, string value)
        {
            // A null or empty name does nothing and leaves the view as it was.
            if (target != null && !string.IsNullOrEmpty(value))
            {
                // Reflection on the generated resource class; a name with no matching field makes
                // GetField return null and the id becomes zero.
                int resourceId = (int)(typeof(Resource.Drawable).GetField(value)?.GetValue(null) ?? 0);

                // This covers both the zero from a missing field and any other non-positive value.
                // For example, a name with no drawable field yields 0, so default_ntw_icon_24 is
                // loaded.
                if (resourceId <= 0)
                {
                    resourceId = Resource.Drawable.default_ntw_icon_24;
                }

                // Clearing first cancels any earlier request on this view, so a slower load for a
                // previous name cannot land after this one.
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                    .Clear(target);

                // Set a white icon on a ntw colored round
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                .Load(resourceId)
                .Listener(new GlideRequestListener(
                    () =>
                    {
                    },
                    () =>
                    {
                        // The background and filter are set only inside this callback; the first
                        // callback does nothing, so until this one runs the view keeps whatever
                        // background and filter it had.
                        target.SetBackgroundResource(Resource.Color.shape_publishernetwork_image);
                        // SrcIn replaces the color of each icon pixel with white while keeping
                        // that pixel's alpha, which is what turns the icon white on the colored
                        // round.
                        target.SetColorFilter(Color.White, PorterDuff.Mode.SrcIn);
                        ((GradientDrawable)target.Background.Mutate()).SetColor(GetNtwColor(value));
                    }))
                .Into(target);
            }
        }

        /// <summary>
        /// Maps a drawable name to its network's round color through ordered substring tests, and
        /// returns black when no network word appears. Each call reads the color through
        /// AndroidService.Instance.Context, not through the view's own context.
        /// </summary>
        private Color GetNtwColor(string name)
        {
            // facebookworkplace is excluded here so that such names reach their own branch further
            // down. For example, a name containing facebookworkplace fails this test and every
            // later one until the facebookworkplace test.
            if (name.Contains("facebook") && !name.Contains("facebookworkplace"))
            {
                return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.ntw_facebook_round));
            } else if (name.Contains("twitter"))
            {
                return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.ntw_twitter_round));
            } else if (name.Contains("xing"))
            {
                return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.ntw_xing_round));
            } else if (name.Contains("vkontakte"))
            {
                return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.ntw_vkontakte_round));
            } else if (name.Contains("linkedin"))
            {
                return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.ntw_linkedin_round));
            } else if (name.Contains("wechat"))
            {
                return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.ntw_wechat_round));
            } else if (name.Contains("google"))
            {
                return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.ntw_google_round));
            } else if (name.Contains("yammer"))
            {
                return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.ntw_yammer_round));
            } else if (name.Contains("instagram"))
            {
                return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.ntw_instagram_round));
            } else if (name.Contains("youtube"))
            {
                return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.ntw_youtube_round));
            } else if (name.Contains("viadeo"))
            {
                return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.ntw_viadeo_round));
            } else if (name.Contains("rss"))
            {
                return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.ntw_rss_round));
            } else if (name.Contains("feedly"))
            {
                return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.ntw_feedly_round));
            } else if (name.Contains("mail"))
            {
                // This is a plain substring test, so any name containing mail that failed the
                // earlier tests gets the mail color.
                return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.ntw_mail_round));
            } else if (name.Contains("facebookworkplace"))
            {
                return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.ntw_facebookworkplace_round));
            } else if (name.Contains("whatsapp"))
            {
                return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.ntw_whatsapp_round));
            } else if (name.Contains("scoopit"))
            {
                return new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.ntw_scoopit_round));
            } else
            {
                // GetNtwColor receives the original bound name, not the name of the fallback icon.
                // An unknown name therefore draws the default icon on black, unless the name
                // contains one of the network words.
                return Color.Black;
            }
        }
    }
}
