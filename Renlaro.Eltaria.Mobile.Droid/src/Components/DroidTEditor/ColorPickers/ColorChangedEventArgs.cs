using System;
using Android.Graphics;

namespace Renlaro.Eltaria.Mobile.Droid.Components.DroidTEditor.ColorPickers
{
    /// <summary>
    /// The colour picked in the editor's colour picker.
    /// </summary>
    public class ColorChangedEventArgs : EventArgs
    {
        public ColorChangedEventArgs(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }
}
