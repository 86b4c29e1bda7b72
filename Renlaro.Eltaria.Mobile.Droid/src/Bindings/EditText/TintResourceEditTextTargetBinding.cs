/*
 * Tints an edit text's background with a color looked up by name. Each resolved color is kept in a
 * global cache keyed by the bound string.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.GlobalCaches;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.EditText
{
    public class TintResourceEditTextTargetBinding : MvxAndroidTargetBinding<Android.Widget.EditText, string>
    {
        public TintResourceEditTextTargetBinding(Android.Widget.EditText target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.EditText target, string value)
        {
            if (target is not null && value.IsNotNullOrWhiteSpace())
            {
                // Each distinct name is resolved once. Later bindings with the same string reuse
                // the cached color without calling ColorHelper.
                if (!GlobalCache.ColorsCache.TryGet(value, out var color))
                {
                    color = ColorHelper.GetColor(value);
                    GlobalCache.ColorsCache.Add(value, color);
                }

                // The current background drawable is tinted in place and then assigned back to the
                // view.
                var drawable = target.Background;

                drawable.SetTint(color);

                target.Background = drawable;
            }
        }
    }
}
