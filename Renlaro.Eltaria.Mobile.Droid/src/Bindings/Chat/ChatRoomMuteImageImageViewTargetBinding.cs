/*
 * Loads the pressed or normal mute icon into an ImageView through Glide, chosen by the mute flag.
 */
using Android.Widget;
using Bumptech.Glide;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Color = Android.Graphics.Color;
using Eltaria.Mobile.Core.Services.Theme;
using AResources = Android.Resources;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Chat
{
    public class ChatRoomMuteImageImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, bool>
    {
        public ChatRoomMuteImageImageViewTargetBinding(Android.Widget.ImageView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, bool value)
        {
            if (value)
            {
                Glide.With(target).Load(AResources.Resource.Drawable.ic_ribbon_chat_mute_pressed).Into(target);
            }
            else
            {
                Glide.With(target).Load(AResources.Resource.Drawable.ic_ribbon_chat_mute).Into(target);
            }

            // The theme's button colour is set as a colour filter in both cases, so either icon is
            // tinted the same way.
            target.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());
        }
    }
}
