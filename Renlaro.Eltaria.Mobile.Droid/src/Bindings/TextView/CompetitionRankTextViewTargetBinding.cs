/*
 * Shows a competition rank number and colours its badge background and its text from the theme.
 */
using Android.Graphics.Drawables;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Color = Android.Resource.Color;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class CompetitionRankTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, long>
    {
        public CompetitionRankTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, long value)
        {
            target.Text = value.ToString();
            // The cast requires the view's background to be a GradientDrawable; any other drawable
            // throws InvalidCastException here.
            var background = (GradientDrawable)target.Background;
            target.SetTextColor(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());
            background.SetColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());

        }
    }
}
