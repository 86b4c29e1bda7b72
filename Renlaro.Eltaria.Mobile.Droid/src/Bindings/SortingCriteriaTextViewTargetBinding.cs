/*
 * Passes a bound nullable bool from the view model to FormatFilterText on a TextView, so that the
 * view's filter-text formatting follows the bound value each time it changes.
 */
using Android.Views;
using Android.Views.Animations;
using Android.Widget;

using MvvmCross.Platforms.Android.Binding.Target;


using Renlaro.Eltaria.Mobile.Droid.Helpers;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings
{
    public class SortingCriteriaTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, bool?>
    {
        public SortingCriteriaTextViewTargetBinding(Android.Widget.TextView target)
            : base(target)
        {
        }

        /// <summary>
        /// null is formatted the same as false.
        /// </summary>
        protected override void SetValueImpl(Android.Widget.TextView target, bool? value)
        {
            // With a null target the value is dropped and nothing is formatted.
            if (target != null)
            {
                if (value.HasValue)
                {
                    // The bool picks which formatting FormatFilterText applies.
                    target.FormatFilterText(value.Value);
                }
                else
                {
                    target.FormatFilterText(false);
                }
            }
        }
    }
}
