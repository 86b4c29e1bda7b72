/*
 * Subclasses the Custom Tabs service connection with empty callbacks, so connecting or
 * disconnecting does nothing and no client is kept.
 */
using Android.Content;

using AndroidX.Browser.CustomTabs;

namespace Renlaro.Eltaria.Mobile.Droid.Authentication
{
    public class EltariaCustomTabsServiceConnection : CustomTabsServiceConnection
    {
        public EltariaCustomTabsServiceConnection()
        {
        }

        public override void OnCustomTabsServiceConnected(ComponentName name, CustomTabsClient client)
        {
        }

        public override void OnServiceDisconnected(ComponentName name)
        {
        }
    }
}
