/*
 * Sets a chat participant row's action icon through Glide: true loads the remove-from-group
 * drawable, false the make-admin drawable.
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
    public class ChatParticipantAdminImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, bool>
    {
        public ChatParticipantAdminImageViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, bool value)
        {
            if (value)
            {
                Glide.With(target).Load(Resource.Drawable.chat_room_action_remove_from_group).Into(target);
            }
            else
            {
                Glide.With(target).Load(Resource.Drawable.chat_room_action_make_admin).Into(target);
            }
            // The tint is reapplied on every set, after the load is queued, so both icons take the
            // theme's foreground colour whatever colours their drawables carry.
            target.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
        }
    }
}
