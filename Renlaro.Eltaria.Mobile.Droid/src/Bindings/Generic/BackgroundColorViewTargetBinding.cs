using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Generic
{
    /// <summary>
    /// Paints the view with a colour resource given by name (as "BackgroundColorResource"); a
    /// blank name changes nothing.
    /// </summary>
    public class BackgroundColorViewTargetBinding : MvxAndroidTargetBinding<Android.Views.View, string>
    {
        public BackgroundColorViewTargetBinding(Android.Views.View target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Views.View target, string value)
        {
            if (target != null && value.IsNotNullOrWhiteSpace())
            {
                target.SetBackgroundColor(ColorHelper.GetColor(value));
            }
        }
    }
}
