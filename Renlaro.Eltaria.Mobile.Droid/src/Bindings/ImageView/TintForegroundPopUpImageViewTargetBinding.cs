/*
 * Tints an ImageView with the theme's popup text colour each time its bound string is set; the
 * string itself is never read.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Theme;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class TintForegroundPopUpImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, String>
    {
        public TintForegroundPopUpImageViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, String stringValue)
        {
            if (target != null)
            {
                // SrcIn keeps the image's alpha and replaces its colours, so the icon's shape is
                // drawn solid in that colour.
                target.SetColorFilter(ThemeService.Instance.PopupTextColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
            }
        }
    }
}
