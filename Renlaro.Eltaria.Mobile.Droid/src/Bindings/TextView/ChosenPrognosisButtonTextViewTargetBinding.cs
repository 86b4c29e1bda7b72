/*
 * Switches a prognosis button between two looks. True uses the match_pronosticable_pressed
 * drawable with white text, and false uses the match_pronosticable_unpressed drawable with
 * eltaria_black text.
 */
using Android.Graphics;
using Android.Widget;
using AndroidX.Core.Content;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using AResources = Android.Resources;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class ChosenPrognosisButtonTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, bool?>
    {
        public ChosenPrognosisButtonTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, bool? value)
        {
            // A null value leaves the button looking as it did after the last update.
            if (target != null && value != null)
            {
                if(((bool)value))
                {
                    target.SetBackgroundResource("match_pronosticable_pressed".ToDrawableResourceId());
                    target.SetTextColor(new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Android.Resource.Color.White)));
                }
                else
                {
                    target.SetBackgroundResource("match_pronosticable_unpressed".ToDrawableResourceId());
                    target.SetTextColor(new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.eltaria_black)));
                }
            }
        }
    }
}
