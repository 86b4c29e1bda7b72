/*
 * Switches an ImageView between two drawable resources according to a bound bool, and tints the
 * drawable with a theme color: ButtonsColor when true, ViewsForegroundColor when false.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Boolean = Java.Lang.Boolean;
using Renlaro.Eltaria.UI.UIAbstractions;
using Renlaro.eltaria.Mobile.Common.Extensions;
using Renlaro.Eltaria.Mobile.Utils;
using Renlaro.eltaria.Mobile.Services;
using Renlaro.eltaria.Mobile.UI.Extensions;
using Renlaro.eltaria.UI.UIElements.Clients;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Bonusly;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.User;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Logging;
using Eltaria.Mobile.Core.Messenging.ShareUgc;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.ViewModels.Messenger;
using Uri = Android.Net.Uri;
using Eltaria.DataObject.Subscriptions;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class FavoriteImageTintViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, bool>
    {
        ////
        // Constructor
        ///
        public FavoriteImageTintViewTargetBinding(Android.Widget.ImageView target) : base(target)
        {
        }

        ////
        // Privates
        ///

        protected override void SetValueImpl(Android.Widget.ImageView target, bool value)
        {
            // Each branch sets both the image and the color filter, so toggling the value back and
            // forth replaces the previous tint instead of leaving the other branch's color behind.
            if (value)
            {
                target.SetImageResource(2131231109);
                // PorterDuff SrcIn keeps the drawable's alpha shape and paints every visible pixel
                // in the theme color, so the drawable's own colors do not show.
                target.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor(),
                    PorterDuff.Mode.SrcIn);
            }
            else
            {
                target.SetImageResource(2131231108);
                target.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor(),
                    PorterDuff.Mode.SrcIn);

            }
        }
    }
}
