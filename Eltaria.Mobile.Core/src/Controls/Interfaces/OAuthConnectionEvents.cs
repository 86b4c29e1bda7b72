using System;

namespace Eltaria.Mobile.Core.Controls.Interfaces
{
    /// <summary>
    /// Events of the popin asking the user to connect a social provider.
    /// </summary>
    public static class OAuthConnectionEvents
    {
        public delegate void ValueChangedEventHandler(object sender, EventArgs e);
    }
}
