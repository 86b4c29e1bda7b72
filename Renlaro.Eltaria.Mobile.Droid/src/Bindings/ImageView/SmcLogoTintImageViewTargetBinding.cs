/*
 * Tints a logo with a poll's top header text color, caching parsed colors in
 * GlobalCache.ColorsCache keyed by the color string.
 */
using Android.Graphics;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers.GlobalCaches;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.DataObject.Post;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class SmcLogoTintImageViewTargetBinding
        : MvxAndroidTargetBinding<Android.Widget.ImageView, EltariaPostSdo>
    {
        public SmcLogoTintImageViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, EltariaPostSdo value)
        {
            // A null post, missing PollInfos or a blank color skips tinting and keeps the old
            // filter.
            if (value != null)
            {
                if (value.PollInfos != null)
                {
                    if (value.PollInfos.TopHeaderTextColor.IsNotNullOrWhiteSpace())
                    {
                        // A cache hit skips Color.ParseColor; on a miss the parsed color is
                        // stored, so later bindings with the same string, such as "#FF0000", reuse
                        // it.
                        if (!GlobalCache.ColorsCache.TryGet(value.PollInfos.TopHeaderTextColor, out
                            Color color))
                        {
                            color = Color.ParseColor(value.PollInfos.TopHeaderTextColor);
                            GlobalCache.ColorsCache.Add(value.PollInfos.TopHeaderTextColor, color);
                        }

                        target.SetColorFilter(color, PorterDuff.Mode.SrcIn);
                    }
                }
            }
        }
    }
}
