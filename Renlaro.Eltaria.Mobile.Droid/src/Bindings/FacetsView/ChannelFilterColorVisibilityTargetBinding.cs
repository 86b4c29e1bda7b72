/*
 * Shows a FrameLayout only when the bound channel type is Colored. Every other value, including
 * null, hides it with Gone, which also frees its layout space.
 */
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Channel;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.FacetsView
{
    public class ChannelFilterColorVisibilityTargetBinding : MvxAndroidTargetBinding<FrameLayout, ChannelTypeSdo?>
    {
        public ChannelFilterColorVisibilityTargetBinding(FrameLayout target) : base(target)
        {
        }

        protected override void SetValueImpl(FrameLayout target, ChannelTypeSdo? value)
        {
            if (target is not null)
            {
                // Null counts as not Colored, so a channel with no type hides the colour frame.
                if (value is null || value.Value != ChannelTypeSdo.Colored)
                {
                    target.Visibility = Android.Views.ViewStates.Gone;
                }
                else
                {
                    target.Visibility = Android.Views.ViewStates.Visible;
                }
            }
        }
    }
}
