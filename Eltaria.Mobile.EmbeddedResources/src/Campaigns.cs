/*
 * Exposes the two Strings.Campaigns entries as properties that resolve their own names for the
 * current UI culture on each read, returning null for a missing key.
 */
using Eltaria.Mobile.EmbeddedResources.Strings;

namespace Eltaria.Mobile.EmbeddedResources;

    public static class Campaigns
    {
        private static string GetString(string value)
        {
            return Strings.Campaigns.ResourceManager.GetString(value, System.Globalization.CultureInfo.CurrentUICulture);
        }

        public static string TxtCampaignDouble => GetString(nameof(TxtCampaignDouble));
        public static string TxtCampaignTriple => GetString(nameof(TxtCampaignTriple));
}
