namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Badge.Providers
{
    /// <summary>
    /// Gives the badge provider of the device's launcher. Only the default provider is known, which
    /// draws no badge; launchers show the count of the app's notifications themselves.
    /// </summary>
    public class BadgeProviderFactory
    {
        BadgeProvider _badgeProvider;

        public BadgeProvider GetBadgeProvider()
        {
            return _badgeProvider ??= new BadgeProvider();
        }
    }
}
