/*
 * Styles a score field from a nullable flag: true enables it with a pressable background and black
 * text, false disables it with a light grey background and faded text.
 */
using Android.Graphics;
using AndroidX.Core.Content;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    /// <summary>
    /// A score field that can be typed in looks like a button to press, one that cannot is greyed
    /// and disabled; null changes nothing.
    /// </summary>
    public class ScoreEnabledTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, bool?>
    {
        public ScoreEnabledTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, bool? value)
        {
            // A missing target is skipped as well, leaving the field's previous look in place.
            if (target == null || value == null)
            {
                return;
            }

            target.Enabled = value.Value;

            // Each branch sets both background and text colour, so a reused view never keeps half
            // of the other state's look.
            if (value.Value)
            {
                // The drawable is looked up by name at run time through ToDrawableResourceId.
                target.SetBackgroundResource("match_pronosticable_unpressed".ToDrawableResourceId());
                // ContextCompat.GetColor returns a packed ARGB int, which the Color wrapper turns
                // into the value SetTextColor takes here.
                target.SetTextColor(new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.eltaria_black)));
            }
            else
            {
                target.SetBackgroundResource("eltaria_lightgray_state_unpressed".ToDrawableResourceId());
                target.SetTextColor(new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.generic_faded_text_color)));
            }
        }
    }
}
