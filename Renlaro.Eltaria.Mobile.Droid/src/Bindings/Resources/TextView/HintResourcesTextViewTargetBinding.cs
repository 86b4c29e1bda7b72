/*
 * Sets a text view's hint to a resolved embedded string resource. The base class does the lookup
 * and caching before calling SetValue.
 */
using Android.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Resources.TextView
{
    public class HintResourcesTextViewTargetBinding : ResourcesTargetBinding<Android.Widget.TextView>
    {
        public HintResourcesTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        public override void SetValue(Android.Widget.TextView target, string value)
        {
            target.Hint = value;
        }
    }
}
