/*
 * Campaign milestones from start through middle day and ending to completion, numbered 0 to 4.
 */
namespace Eltaria.DataObject.Campaign
{
    public enum CampaignEventTypeSdo
    {
        CampaignStarted,
        CampaignMiddleDay,
        CampaignEndingTomorrow,
        CampaignEndingToday,
        CampaignCompleted
    }
}
