/*
 * Sets a button's hint to a resolved embedded string resource. The base class does the lookup and
 * caching before calling SetValue.
 */
using Android.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Resources.Button
{
    public class HintResourcesButtonTargetBinding : ResourcesTargetBinding<Android.Widget.Button>
    {
        public HintResourcesButtonTargetBinding(Android.Widget.Button target) : base(target)
        {
        }

        public override void SetValue(Android.Widget.Button target, string value)
        {
            target.Hint = value;
        }
    }
}
