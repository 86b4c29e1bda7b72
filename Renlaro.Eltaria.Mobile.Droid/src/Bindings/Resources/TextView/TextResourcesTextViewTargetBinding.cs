/*
 * Sets a text view's text to a resolved embedded string resource. The base class does the lookup
 * and caching before calling SetValue.
 */
using Android.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Resources.TextView
{
    public class TextResourcesTextViewTargetBinding : ResourcesTargetBinding<Android.Widget.TextView>
    {
        public TextResourcesTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        public override void SetValue(Android.Widget.TextView target, string value)
        {
            target.Text = value;
        }
    }
}
