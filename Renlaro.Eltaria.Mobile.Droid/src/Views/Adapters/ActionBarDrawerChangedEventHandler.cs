/*
 * Delegate for action bar drawer change events, carrying ActionBarDrawerEventArgs.
 */
using AndroidX.CoordinatorLayout.Widget;
using AndroidX.DrawerLayout.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Adapters
{
    public delegate void ActionBarDrawerChangedEventHandler(object s, ActionBarDrawerEventArgs e);
}
