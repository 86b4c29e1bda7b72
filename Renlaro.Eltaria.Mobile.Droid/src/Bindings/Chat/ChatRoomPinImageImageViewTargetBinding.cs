/*
 * Swaps a chat room's pin icon through Glide between the pinned drawable (true) and the not-pinned
 * drawable (false), then tints it.
 */
using Android.Content;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Resources;
using Bumptech.Glide;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Chat
{
    public class ChatRoomPinImageImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, bool>
    {
        public ChatRoomPinImageImageViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, bool value)
        {
            if (value)
            {
                Glide.With(target).Load(Resource.Drawable.chat_room_is_pinned).Into(target);
            }
            else
            {
                Glide.With(target).Load(Resource.Drawable.chat_room_is_not_pinned).Into(target);
            }
            // The tint uses the theme's button colour, not the foreground colour. It is set on
            // both branches, so the filter is always refreshed for the current value.
            target.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());
        }
    }
}
