/*
 * Event data for drawer events: the new state, the slide offset and the drawer view.
 */
using System;
using Android.Views;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Adapters
{
    public class ActionBarDrawerEventArgs : EventArgs
    {
        public int NewState { get; set; }
        public float SlideOffset { get; set; }
        public View DrawerView { get; set; }
    }
}
