using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging
{
    /// <summary>
    /// Asks the root screen to go back home and open the bookmarks (from the toast telling a bookmark was added).
    /// </summary>
    public class GoToBookmarksMessage : MvxMessage
    {
        public GoToBookmarksMessage(object sender)
            : base(sender)
        {
        }
    }
}
