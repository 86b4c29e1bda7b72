/*
 * Event handler delegates for color changes and panel clicks. Both carry ColorChangedEventArgs.
 */
namespace Renlaro.Eltaria.Mobile.Droid.Components.TEditor.ColorPickers
{
    public delegate void ColorChangedEventHandler(object sender, ColorChangedEventArgs e);
    public delegate void PanelClickedEventHandler(object sender, ColorChangedEventArgs e);
}
