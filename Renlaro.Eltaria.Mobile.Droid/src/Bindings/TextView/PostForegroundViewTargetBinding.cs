using Android.Graphics;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    /// <summary>
    /// Colours a text with a colour the post sets, or the theme's default when the post sets none.
    /// Setup registers its subclasses on any view: an image gets the colour as its tint, other
    /// views are left alone.
    /// </summary>
    public abstract class PostForegroundViewTargetBinding : MvxAndroidTargetBinding<Android.Views.View, EltariaPostSdo>
    {
        protected PostForegroundViewTargetBinding(Android.Views.View target) : base(target)
        {
        }

        protected abstract string PostColor(EltariaPostSdo value);

        protected abstract string DefaultColor { get; }

        protected override void SetValueImpl(Android.Views.View target, EltariaPostSdo value)
        {
            if (target == null || value == null)
            {
                return;
            }

            var hexColor = PostColor(value);
            var color = (hexColor.IsNullOrWhiteSpace() ? DefaultColor : hexColor).ToAndroidColor();

            if (target is Android.Widget.TextView textView)
            {
                textView.SetTextColor(color);
            }
            else if (target is Android.Widget.ImageView imageView)
            {
                imageView.SetColorFilter(color, PorterDuff.Mode.SrcIn);
            }
        }
    }
}
