/*
 * Shows an ImageView when the bound channel type is Pictured or null, and hides it with Gone for
 * any other type. An unset type therefore still shows the image.
 */
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Channel;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.FacetsView
{
    public class ChannelFilterImageVisibilityTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, ChannelTypeSdo?>
    {
        public ChannelFilterImageVisibilityTargetBinding(Android.Widget.ImageView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, ChannelTypeSdo? value)
        {
            if(target is not null)
            {
                // Null is tested first because reading Value on a null nullable throws. Here null
                // shows the view, the opposite of the colour frame binding, where null hides it.
                if(value is null)
                {
                    target.Visibility = Android.Views.ViewStates.Visible;
                }
                else if(value.Value == ChannelTypeSdo.Pictured)
                {
                    target.Visibility = Android.Views.ViewStates.Visible;
                }
                else
                {
                    target.Visibility = Android.Views.ViewStates.Gone;
                }
            }
        }
    }    
}
