/*
 * Sets a TextView's font size from a media list size type. List gives 13 and every other size
 * gives 17, while a null target or null value leaves the size as it was.
 */
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Core.ViewModels.Medias;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Medias
{
    /// <summary>
    /// https://www.mvvmcross.com/documentation/binding/customizing-android-target-binding
    /// </summary>
    public class SizeToFontTextViewTargetBinding: MvxAndroidTargetBinding<Android.Widget.TextView, EltariaMediaListViewModel.SizeType?>
    {
        public SizeToFontTextViewTargetBinding(Android.Widget.TextView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, EltariaMediaListViewModel.SizeType? value)
        {
            if(target == null || !value.HasValue)
            {
                return;
            }

            // The starting 13 is overwritten by both branches below.
            float fontSize = 13f;
            if (value.HasValue && value == EltariaMediaListViewModel.SizeType.List)
            {
                fontSize = 13f;
            }
            else
            {
                fontSize = 17f;
            }

            // Android reads TextSize as scaled pixels, so 17 grows with the user's font scale
            // setting.
            target.TextSize = fontSize;
        }
    }
}
