using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.TextViews;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Generic
{
    /// <summary>
    /// A quiet hours day in a circle ringed with the buttons colour: filled with it and in the
    /// buttons text colour when selected, on the views background in the views text colour
    /// otherwise.
    /// </summary>
    public class QuietHoursDaySelectedCircularTextViewTargetBinding : MvxAndroidTargetBinding<CircularTextView, bool>
    {
        public QuietHoursDaySelectedCircularTextViewTargetBinding(CircularTextView target) : base(target)
        {
        }

        protected override void SetValueImpl(CircularTextView target, bool value)
        {
            if (target == null)
            {
                return;
            }

            target.SetStrokeWidth(1);
            target.SetStrokeColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            target.SetSolidColor((value ? ThemeService.Instance.ButtonsColor : ThemeService.Instance.ViewsBackgroundColor).ToAndroidColor());
            target.SetTextColor((value ? ThemeService.Instance.ButtonsTextColor : ThemeService.Instance.ViewsForegroundColor).ToAndroidColor());
            // The circle's setters do not redraw by themselves.
            target.Invalidate();
        }
    }
}
