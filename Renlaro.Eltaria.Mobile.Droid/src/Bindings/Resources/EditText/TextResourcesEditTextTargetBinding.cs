/*
 * Sets an edit text's text to a resolved embedded string resource. The base class does the lookup
 * and caching before calling SetValue.
 */
using Android.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Resources.EditText
{
    public class TextResourcesEditTextTargetBinding : ResourcesTargetBinding<Android.Widget.EditText>
    {
        public TextResourcesEditTextTargetBinding(Android.Widget.EditText target) : base(target)
        {
        }

        public override void SetValue(Android.Widget.EditText target, string value)
        {
            target.Text = value;
        }
    }
}
