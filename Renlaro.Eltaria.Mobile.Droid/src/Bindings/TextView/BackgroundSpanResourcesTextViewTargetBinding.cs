/*
 * Paints a padded background colour behind the whole current text of a TextView; the bound value
 * is the name of the colour resource. It acts only when both the existing text and the name are
 * non-blank, so the text must already be set when this binding fires.
 */
using Android.Graphics;
using Android.Text;
using Android.Widget;
using AndroidX.Core.Content;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Spans;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class BackgroundSpanResourcesTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, string>
    {
        public BackgroundSpanResourcesTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, string value)
        {
            if (target != null && target.Text.IsNotNullOrWhiteSpace() && value.IsNotNullOrWhiteSpace())
            {
                // The padding is 5 dp converted to pixels, with the density truncated first. At
                // density 2.75 the cast gives 2, so 10 px; at density 3 it gives 15 px.
                int size = 5;
                float density = AndroidService.Instance.DisplayMetrics.Density;
                // The shadow layer gets the same radius in a transparent colour, and the same
                // value is used as padding on all four sides.
                target.SetShadowLayer(size * (int)density, 0, 0, new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Android.Resource.Color.Transparent)));
                target.SetPadding(size * (int)density, size * (int)density, size * (int)density, size * (int)density);

                // ToColorResourceId turns the bound name into a resource id before the colour is
                // read from the context.
                Color color = new Color(ContextCompat.GetColor(AndroidService.Instance.Context, value.ToColorResourceId()));
                SpannableString spannableString = new SpannableString(target.Text);
                // The span covers the whole text, so every character has the background.
                spannableString.SetSpan(new PaddingBackgroundColorSpan(color, size * (int)density), 0, spannableString.Length(), SpanTypes.ExclusiveExclusive);
                target.SetText(spannableString, Android.Widget.TextView.BufferType.Spannable);
            }
        }
    }
}
