/*
 * Four policy kinds; UsagePolicy is 0 and NotificationTerms is 3.
 */
namespace Eltaria.DataObject.Legal
{
    public enum CguTypeSdo
    {
        UsagePolicy,
        PrivacyPolicy,
        PlatformPolicies,
        NotificationTerms
    }
}
