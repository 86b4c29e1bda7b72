/*
 * Gives a bound layout a rounded, solid-colored background whenever the bound value is non-null;
 * only the value's presence matters, and its content is never read.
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

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Layouts
{
    public class BonuslyRoundedButtonViewTargetBinding : MvxAndroidTargetBinding
    {
        ////
        // Constructor
        ///
        public BonuslyRoundedButtonViewTargetBinding(object target) : base(target)
        {
        }

        ////
        // Public
        ///
        public override System.Type TargetValueType => typeof(Android.Widget.LinearLayout);

        ////
        // Privates
        ///

        protected override void SetValueImpl(object target, object value)
        {
            // The target is cast with as, so any view that is not a RelativeLayout yields null and
            // the binding does nothing.
            var linearLayout = target as Android.Widget.RelativeLayout;

            if (value != null && linearLayout != null)
            {
                // A new GradientDrawable is built on each set, with a corner radius of 40 pixels
                // and the fixed color #28d87a, and it replaces the whole background; a null value
                // leaves the previous background in place.
                var shape = new GradientDrawable();
                shape.SetCornerRadius(40);
                shape.SetColor("#28d87a".ToAndroidColor());
                linearLayout.Background = shape;
            }
        }
    }
}
