/*
 * Delegate signature for handlers notified when a picker color changes.
 */
namespace Renlaro.Eltaria.Mobile.Droid.Components.DroidTEditor.ColorPickers
{
    public delegate void ColorChangedEventHandler(object sender, ColorChangedEventArgs e);
}
