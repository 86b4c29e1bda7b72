using Android.Graphics;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    /// <summary>
    /// Colours a text with the poll's description text colour (PollInfos.DescColor), or the theme's default
    /// poll description text colour when the post sets none. Setup registers it on any view: an image gets
    /// the colour as its tint, other views are left alone.
    /// </summary>
    public class PollDescriptionForegroundTextViewTargetBinding : MvxAndroidTargetBinding<Android.Views.View, EltariaPostSdo>
    {
        public PollDescriptionForegroundTextViewTargetBinding(Android.Views.View target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Views.View target, EltariaPostSdo value)
        {
            if (target == null || value == null)
            {
                return;
            }

            var hexColor = value.PollInfos?.DescColor;
            var color = (hexColor.IsNullOrWhiteSpace() ? ThemeService.Instance.PollDescriptionForeground : hexColor).ToAndroidColor();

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
