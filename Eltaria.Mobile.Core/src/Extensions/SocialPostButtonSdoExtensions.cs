using Eltaria.DataObject.Post;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class SocialPostButtonSdoExtensions
    {
        /// <summary>
        /// The post's read (click) action, done by the user.
        /// </summary>
        public static bool IsRead(this SocialPostButtonSdo button)
        {
            return button != null && button.Type == SocialButtonTypeSdo.Click && button.State == SocialButtonStateSdo.ON;
        }
    }
}
