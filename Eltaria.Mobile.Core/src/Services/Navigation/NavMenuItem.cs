/*
 * Plain data holder for one navigation menu entry: its label, icon, command and the parameters
 * passed with the command.
 */
using MvvmCross.Commands;

namespace Eltaria.Mobile.Core.Services.Navigation;

public class NavMenuItem
{
    public string Label { get; set; }
    public IMvxCommand Command { get; set; }
    public object Parameters { get; set; }
    public string ImageIcon { get; set; }
}
