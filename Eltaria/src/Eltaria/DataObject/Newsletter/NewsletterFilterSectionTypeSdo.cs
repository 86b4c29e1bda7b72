/*
 * Sources for a newsletter section's posts; Custom is last, at 3.
 */
namespace Eltaria.DataObject.Newsletter
{
    public enum NewsletterFilterSectionTypeSdo
    {
        CampaignPost,
        MyEltaria,
        TopTrend,
        Custom
    }
}
