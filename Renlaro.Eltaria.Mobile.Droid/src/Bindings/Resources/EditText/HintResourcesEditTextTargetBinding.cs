/*
 * Sets an edit text's hint to a resolved embedded string resource. The base class does the lookup
 * and caching before calling SetValue.
 */
using Android.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Resources.EditText
{
    public class HintResourcesEditTextTargetBinding : ResourcesTargetBinding<Android.Widget.EditText>
    {
        public HintResourcesEditTextTargetBinding(Android.Widget.EditText target) : base(target)
        {
        }

        public override void SetValue(Android.Widget.EditText target, string value)
        {
            target.Hint = value;
        }
    }
}
