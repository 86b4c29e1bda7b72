/*
 * Styles a seek bar as a display-only bar. It hides the thumb, tints the progress and thumb with a
 * bound hex color, and consumes all touches.
 */
using System;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.SeekBar
{
    public class FlashPollSeekBarTargetBinding : MvxAndroidTargetBinding
    {
        public FlashPollSeekBarTargetBinding(object target) : base(target)
        {
        }

        public override Type TargetType => typeof(Android.Widget.SeekBar);

        protected override void SetValueImpl(object target, object value)
        {
            if (target is not Android.Widget.SeekBar seekBar || value is not string colorHexa || 
                colorHexa.IsNotNullOrWhiteSpace()is false)
            {
                return;
            }

            // Alpha 0 hides the thumb, and the tint below is still applied to it.
            seekBar.Thumb.Alpha = 0;

            Color colorParsed;
            try
            {
                colorParsed = Color.ParseColor(colorHexa);
            }
            catch (Java.Lang.IllegalArgumentException)
            {
                // A string that cannot be parsed falls back to a fixed default color instead of
                // throwing.
                colorParsed = Color.ParseColor("#EA5329");
            }

            seekBar.ProgressDrawable.SetTint(colorParsed);
            seekBar.Thumb.SetTint(colorParsed);

            // A new listener is attached on every value change and replaces the previous one.
            seekBar.SetOnTouchListener(new ItemPoolTouchOnTouchListener());
        }
    }
    /// <summary>
    /// Returning true from OnTouch consumes every touch, so drags and taps never move the bar.
    /// </summary>
    public class ItemPoolTouchOnTouchListener : Java.Lang.Object, View.IOnTouchListener
    {
        public bool OnTouch(View v, MotionEvent e)
        {
            return true;
        }
    }
}
