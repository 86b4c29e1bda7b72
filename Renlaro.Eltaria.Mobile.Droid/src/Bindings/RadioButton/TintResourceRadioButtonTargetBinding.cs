/*
 * Tints a RadioButton's button with one colour obtained from ColorHelper.GetColor for the bound
 * string, caching each resolved colour in GlobalCache.ColorsCache under that string. A null target
 * or a null or blank value leaves the tint as it was.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using AndroidX.Core.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.GlobalCaches;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.RadioButton
{
    /// <summary>
    /// https://www.mvvmcross.com/documentation/binding/customizing-android-target-binding
    /// </summary>
    public class TintResourceRadioButtonTargetBinding : MvxAndroidTargetBinding<Android.Widget.RadioButton, string>
    {
        public TintResourceRadioButtonTargetBinding(Android.Widget.RadioButton target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.RadioButton target, string value)
        {
            if (target != null && value.IsNotNullOrWhiteSpace())  
            {
                //Couleur
                if (!GlobalCache.ColorsCache.TryGet(value, out Color color))
                {
                    // ColorHelper is called only on a cache miss, so a second radio button bound
                    // to the same string reuses the first result.
                    color = ColorHelper.GetColor(value);
                    GlobalCache.ColorsCache.Add(value, color);
                }

                // API 19 and lower lack the ButtonTintList property, so CompoundButtonCompat
                // applies the tint there.
                if (Build.VERSION.SdkInt <= BuildVersionCodes.Kitkat)
                {
                    //Android <= 4.4
                    CompoundButtonCompat.SetButtonTintList(target, ColorStateList.ValueOf(color));
                }
                else
                {
                    target.ButtonTintList = ColorStateList.ValueOf(color);
                }
            }
        }
    }
}
