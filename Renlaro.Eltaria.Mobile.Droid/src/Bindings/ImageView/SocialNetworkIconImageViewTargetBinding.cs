/*
 * Shows a small logo for a post's social network in an ImageView and hides the view for
 * generic-network posts. The drawable is found by building a resource name from the network enum
 * and looking it up by reflection on Resource.Drawable. It is then loaded through Glide and tinted
 * with the theme's icon color.
 */
using System;
using Android.Util;
using Android.Widget;
using Bumptech.Glide.Request;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class SocialNetworkIconImageViewTargetBinding : MvxAndroidTargetBinding
    {
        public SocialNetworkIconImageViewTargetBinding(object target) : base(target)
        {
        }

        public override Type TargetType => typeof(Android.Widget.ImageView);

        protected override void SetValueImpl(object target, object value)
        {
            var targetView = (Android.Widget.ImageView)target;
            var postSdo = (EltariaPostSdo)value;

            // A null value changes nothing, so a view hidden by an earlier generic-network post
            // stays hidden.
            if (value == null)
            {
                return;
            }

            switch (postSdo.SocialNetwork())
            {
                case global::Eltaria.DataObject.SocialNetwork.SocialNetworkNameSdo.GenericNetwork:
                    targetView.Visibility = Android.Views.ViewStates.Gone;
                    return;
                default:
                    targetView.Visibility = Android.Views.ViewStates.Visible;
                    // For example, Mastodon gives social_mastodon_logo_36dp. Adding a network
                    // therefore needs a drawable whose name follows this pattern.
                    var resourceName = "social_" + postSdo.SocialNetwork().ToString().ToLowerInvariant() + "_logo_36dp";
                    // GetField returns null for a missing name, and the ?. and ?? operators turn
                    // that into 0. A zero id then picks the undefined icon below.
                    var resourceId = (int?)typeof(Resource.Drawable).GetField(resourceName)?.GetValue(null) ?? 0;
                    if (resourceId <= 0)
                    {
                        resourceId = Resource.Drawable.social_network_icon_undefined;
                    }
                    // The undefined icon is also given as Glide's error drawable, so a found id
                    // that fails to load still shows something.
                    targetView.Context.WithCurrentFragmentOrDefaultContext().Load(resourceId).Apply(new RequestOptions().Error(Resource.Drawable.social_network_icon_undefined)).Into(targetView);
                    // The tint is set on the ImageView itself, so it also applies to the drawable
                    // that Glide places there after this call.
                    targetView.SetColorFilter(ThemeService.Instance.PostSocialNetworkIconColor.ToAndroidColor());
                    return;
            }
        }
    }
}
