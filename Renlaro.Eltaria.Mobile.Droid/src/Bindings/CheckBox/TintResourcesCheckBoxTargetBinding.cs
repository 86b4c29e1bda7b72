/*
 * Tints an AppCompat check box's button from a colour string. The string is converted with
 * ColorHelper.GetColor, and the result is kept in the global GlobalCache.ColorsCache keyed by that
 * string, so a repeated string skips the conversion. Null, empty or whitespace values leave the
 * current tint unchanged.
 */
using Android.Content.Res;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.GlobalCaches;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.CheckBox
{
    public class TintResourcesCheckBoxTargetBinding : MvxAndroidTargetBinding<AppCompatCheckBox, string>
    {
        public TintResourcesCheckBoxTargetBinding(AppCompatCheckBox target) : base(target)
        {
        }

        protected override void SetValueImpl(AppCompatCheckBox target, string value)
        {
            if (target is not null && value.IsNotNullOrWhiteSpace())
            {
                // Check if exist in cache
                if (!GlobalCache.ColorsCache.TryGet(value, out Android.Graphics.Color hexaColor))
                {
                    // Transform Hexa To Resource Color
                    hexaColor = ColorHelper.GetColor(value);

                    // Add into Cache
                    GlobalCache.ColorsCache.Add(value, hexaColor);
                }

                // ColorStateList.ValueOf gives one colour for every state, so checked and
                // unchecked boxes share this tint whether it came from the cache or from a fresh
                // conversion.
                if ((int)global::Android.OS.Build.VERSION.SdkInt <= 19)
                {
                    // Pre Lollipop
                    CompoundButtonCompat.SetButtonTintList(target, ColorStateList.ValueOf(hexaColor));
                }
                else
                {
                    // Lollipop and 
                    target.ButtonTintList = ColorStateList.ValueOf(hexaColor);
                }
            }
        }
    }
}
