/*
 * Binds a boolean to a view's background: a true value gives the view a circular drawable with a
 * transparent fill and a stroke in the theme's primary background color.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.Mobile.Theme;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings
{
    public class ChatManagedRoomImageBorderTargetBinding : MvxAndroidTargetBinding<View, Boolean>
    {
        public ChatManagedRoomImageBorderTargetBinding(View target) : base(target)
        {
        }

        protected override void SetValueImpl(View target, Boolean value)
        {
            // A false value leaves the current background as it is rather than clearing it.
            if (value)
            {
                target.Background = ThemeHelper.GetCircleDrawableWithStroke(Color.Transparent, ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor());
            }
        }
    }
}
