using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Generic
{
    /// <summary>
    /// Paints the view with a hex colour ("#1b9e77", the "#" may be left out); a blank colour
    /// changes nothing.
    /// </summary>
    public class BackgroundHexaColorViewTargetBinding : MvxAndroidTargetBinding<Android.Views.View, string>
    {
        public BackgroundHexaColorViewTargetBinding(Android.Views.View target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Views.View target, string value)
        {
            if (target != null && value.IsNotNullOrWhiteSpace())
            {
                target.SetBackgroundColor(value.ToAndroidColor());
            }
        }
    }
}
