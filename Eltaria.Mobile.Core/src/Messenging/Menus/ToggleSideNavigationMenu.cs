/*
 * Asks for the side navigation menu to be shown or hidden. The flag gives the target visibility,
 * and callers must supply it.
 */
using MvvmCross.Plugin.Messenger;

namespace Eltaria.Mobile.Core.Messenging.Menus;

public class ToggleSideNavigationMenu : MvxMessage
{
    private ToggleSideNavigationMenu(object sender) : base(sender)
    {
    }

    public ToggleSideNavigationMenu(object sender, bool menuShouldBeVisible) : this(sender)
    {
        MenuShouldBeVisible = menuShouldBeVisible;
    }

    public bool MenuShouldBeVisible { get; set; }
}
