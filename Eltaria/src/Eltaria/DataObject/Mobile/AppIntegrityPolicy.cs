/*
 * Holds three separate modes: one for integrity, one for rooted devices and one for harmful apps.
 */
namespace Eltaria.DataObject.Mobile
{
    public class AppIntegrityPolicy
    {
        public AppIntegrityPolicyMode IntegrityPolicy { get; set; }
        public AppIntegrityPolicyMode RootPolicy { get; set; }
        public AppIntegrityPolicyMode HarmfulAppsPolicy { get; set; }
    }
}
