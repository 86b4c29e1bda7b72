/*
 * Highlights an unread item with the unread selector colour and resets the view to transparent
 * otherwise.
 */
using Android.Views;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Chat
{
    public class UnreadBackgroundViewTargetBinding : MvxAndroidTargetBinding<View, bool>
    {
        public UnreadBackgroundViewTargetBinding(View target) : base(target)
        {
        }

        protected override void SetValueImpl(View target, bool value)
        {
            if (value)
            {
                // Both branches set a colour, so a reused view does not keep the other state's
                // background.
                target.SetBackgroundColor(Resource.Color.eltaria_panel_cell_unread_item_selector_color.ToColor());
            }
            else
            {
                target.SetBackgroundColor(Android.Resource.Color.Transparent.ToColor());
            }
        }
    }
}
