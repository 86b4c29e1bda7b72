/*
 * Delegate for panel clicks, carrying the same color-change event arguments.
 */
namespace Renlaro.Eltaria.Mobile.Droid.Components.DroidTEditor.ColorPickers
{
    public delegate void PanelClickedEventHandler(object sender, ColorChangedEventArgs e);
}
