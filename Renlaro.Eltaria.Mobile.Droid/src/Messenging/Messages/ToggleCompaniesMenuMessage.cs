using MvvmCross.Plugin.Messenger;

namespace Renlaro.Eltaria.Mobile.Droid.Messenging.Messages
{
    /// <summary>
    /// Asks for the companies menu of the menu header to be shown or hidden.
    /// </summary>
    public class ToggleCompaniesMenuMessage : MvxMessage
    {
        public ToggleCompaniesMenuMessage(object sender, bool isVisible) : base(sender)
        {
            IsVisible = isVisible;
        }

        public bool IsVisible { get; }
    }
}
