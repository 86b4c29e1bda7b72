/*
 * Holds two bindings: one sets a share icon for a social network enum value, and the other tints
 * an ImageView with a hex color string through the shared color cache.
 */
using Android.Graphics;
using Android.Widget;
using AndroidX.Core.Content;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.GlobalCaches;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    /// <summary>
    /// Uses the non-generic base class, so target and value arrive as object and are type-checked
    /// in SetValueImpl.
    /// </summary>
    public class SocialNetworkImageViewTargetBinding : MvxAndroidTargetBinding
    {
        public SocialNetworkImageViewTargetBinding(object target)
            : base(target)
        {
        }

        /// <summary>
        /// Declares ImageView as the target type to MvvmCross, since the base class carries no type
        /// parameter.
        /// </summary>
        public override System.Type TargetType => typeof(Android.Widget.ImageView);

        protected override void SetValueImpl(object target, object value)
        {
            if (target is not Android.Widget.ImageView imgTarget
                || value == null)
            {
                return;
            }

            if (value is SocialNetworkNameSdo snName)
            {
                // The drawable name comes from the enum member's name in lowercase: a member named
                // Foo gives social_foo_share_24dp.
                var resourceId = ("social_" + value.ToString().ToLowerInvariant() + "_share_24dp").ToDrawableResourceId();
                imgTarget.SetImageDrawable(ContextCompat.GetDrawable(AndroidService.Instance.Context, resourceId));
            }
        }
    }

    public class TintHexaImageViewTargetBinding
        : MvxAndroidTargetBinding<Android.Widget.ImageView, string>
    {
        public TintHexaImageViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, string value)
        {
            // Blank strings leave the tint unchanged; parsed colors are cached by their string, so
            // repeated strings skip parsing while cached.
            if (value.IsNotNullOrWhiteSpace())
            {
                if (!GlobalCache.ColorsCache.TryGet(value, out Color color))
                {
                    color = Color.ParseColor(value);
                    GlobalCache.ColorsCache.Add(value, color);
                }

                target.SetColorFilter(color, PorterDuff.Mode.SrcIn);
            }
        }
    }
}
