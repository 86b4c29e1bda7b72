/*
 * Splits statistics by company page or personal account per network; Default is 0.
 */
namespace Eltaria.DataObject.StatsV2.Request
{
    public enum SubCategoryStats
    {
        Default,
        FacebookCompanyPage,
        LinkedInCompanyPage,
        XCompanyPage,
        LinkedInPersonalAccount,
        FacebookPersonalAccount,
        XPersonalAccount,
    }
}
