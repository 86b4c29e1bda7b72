using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging
{
    /// <summary>
    /// Asks the root screen to show or hide its bottom navigation bar.
    /// </summary>
    public class ChangeBottomNavigationVisibilityMessage : MvxMessage
    {
        public ChangeBottomNavigationVisibilityMessage(object sender, bool isVisible)
            : base(sender)
        {
            IsVisible = isVisible;
        }

        public bool IsVisible { get; }
    }
}
