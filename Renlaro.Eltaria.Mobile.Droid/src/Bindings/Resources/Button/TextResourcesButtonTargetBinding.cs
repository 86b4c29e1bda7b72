/*
 * Sets a button's text to a resolved embedded string resource. The base class does the lookup and
 * caching before calling SetValue.
 */
using Android.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Resources.Button
{
    public class TextResourcesButtonTargetBinding : ResourcesTargetBinding<Android.Widget.Button>
    {
        public TextResourcesButtonTargetBinding(Android.Widget.Button target) : base(target)
        {
        }

        public override void SetValue(Android.Widget.Button target, string value)
        {
            target.Text = value;
        }
    }
}
