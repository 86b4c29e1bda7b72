/*
 * An image view that shows a checked or unchecked icon tinted from the current theme. SetChecked
 * swaps the drawable resource and tints it with the buttons color or the disabled-button color,
 * and SetColor retints whichever drawable is current. Both constructors start the view unchecked,
 * so a drawable is in place from the start.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

using AndroidX.AppCompat.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using global::Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Ui.Widget
{
    public class CheckRadioView : AppCompatImageView
    {

        /// <summary>
        /// Holds the drawable set by the last SetChecked call, so that SetColor tints the same
        /// icon.
        /// </summary>
        private Drawable _drawable { get; set; }
        
        public CheckRadioView(Context context) : base (context)
        {
            this.Init();

        }

        public CheckRadioView(Context context, IAttributeSet attrs) : base (context, attrs)
        {
            this.Init();

        }

        private void Init()
        {
            this.SetChecked(false);
        }

        public void SetChecked(bool enable)
        {
            if (enable)
            {
                SetImageResource(Resource.Drawable.ic_checked);
                // Taken after SetImageResource so that the tint applies to the new icon rather
                // than the previous one.
                _drawable = this.Drawable;
                _drawable.SetTint(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            }
            else
            {
                SetImageResource(Resource.Drawable.ic_unchecked);
                _drawable = this.Drawable;
                _drawable.SetTint(ThemeService.Instance.ButtonDisabledColor.ToAndroidColor());
            }
        }

        public void SetColor(Android.Graphics.Color color)
        {
            // Falls back to the view's current drawable if SetChecked has not stored one.
            _drawable ??= this.Drawable;
            _drawable.SetTint(color);
        }
    }
}
