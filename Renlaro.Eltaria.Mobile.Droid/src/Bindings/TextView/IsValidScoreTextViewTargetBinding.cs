/*
 * Marks a score field as valid or invalid. True uses the eltaria_black_state_unpressed drawable
 * with eltaria_red text, and false uses the eltaria_red_state_unpressed drawable with
 * eltaria_white text.
 */
using Android.Graphics;
using Android.Widget;
using AndroidX.Core.Content;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using AResources = Android.Resources;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class IsValidScoreTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, bool?>
    {
        public IsValidScoreTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, bool? value)
        {
            // A null value or a missing view leaves the field's current look unchanged.
            if (target != null && value != null)
            {
                if (((bool)value))
                {
                    target.SetBackgroundResource("eltaria_black_state_unpressed".ToDrawableResourceId());
                    target.SetTextColor(new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.eltaria_red)));
                }
                else
                {
                    target.SetBackgroundResource("eltaria_red_state_unpressed".ToDrawableResourceId());
                    target.SetTextColor(new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.eltaria_white)));
                }
            }
        }
    }
}
