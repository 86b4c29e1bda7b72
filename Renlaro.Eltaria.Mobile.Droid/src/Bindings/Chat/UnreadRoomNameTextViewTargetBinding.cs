/*
 * Formats a chat room name from a bool unread flag through the shared theme format helper: true
 * gives bold at size 17, and false gives normal weight at size 16.
 */
using Android.Graphics;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Chat
{
    /// <summary>
    /// Unread room names are bold and one size larger, 17 against 16.
    /// </summary>
    public class UnreadRoomNameTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, bool>
    {
        public UnreadRoomNameTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        /// <summary>
        /// Unlike the date and preview bindings, this method sets no text colour, so only weight
        /// and size change between states.
        /// </summary>
        protected override void SetValueImpl(Android.Widget.TextView target, bool value)
        {
            if (value)
            {
                ThemeHelper.FormatViewText(target, TypefaceStyle.Bold, 17);
            }
            else
            {
                ThemeHelper.FormatViewText(target, TypefaceStyle.Normal, 16);
            }
        }
    }
}
