/*
 * Drives a translate button TextView from a visibility state. It is hidden and removed from layout
 * when it should not show and visible otherwise. While a translation is loading, its opacity
 * pulses.
 */
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class
        TranslateButtonVisibilityTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView,
            GenericPostDetailViewModel.TranslateButtonVisibility>
    {
        #region Constructor

        public TranslateButtonVisibilityTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        { }

        #endregion

        #region Properties

        #endregion

        #region MvxBindingValuesToView

        protected override void SetValueImpl(Android.Widget.TextView target,
            GenericPostDetailViewModel.TranslateButtonVisibility value)
        {
            if (target is null || value is null)
                return;

            if (value.ShouldShowButton)
            {
                target.Visibility = ViewStates.Visible;
                if (value.IsTranslationLoading)
                {
                    // Fades from full to 30% opacity over 1000 ms and back again, repeating until
                    // ClearAnimation is called.
                    var animation = new AlphaAnimation(1f, 0.3f)
                    {
                        Duration = 1000,
                        Interpolator = new LinearInterpolator(),
                        RepeatCount = Animation.Infinite,
                        RepeatMode = RepeatMode.Reverse
                    };
                    target.StartAnimation(animation);
                }
                else
                {
                    // Stops the pulse and restores full opacity once loading has ended.
                    target.ClearAnimation();
                    target.Alpha = 1f;
                }
            }
            else
            {
                target.ClearAnimation();
                target.Alpha = 1f;
                // Gone, not Invisible, so the hidden button takes no space in the layout.
                target.Visibility = ViewStates.Gone;
            }
        }

        #endregion
    }
}
