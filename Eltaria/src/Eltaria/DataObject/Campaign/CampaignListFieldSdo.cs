using System;

namespace Eltaria.DataObject.Campaign
{
    /// <summary>
    /// Enum of the different field available to sort on for the list of Campaigns 
    /// </summary>
    public enum CampaignListFieldSdo
    {
        /// <summary>
        /// State is 0 and the default sort. RunningAtDate and RunningBetween are filters on dates
        /// rather than plain columns.
        /// </summary>
        State,
        Infos,
        Start,
        End,
        Audience,
        AudienceId,
        RunningAtDate,
        RunningBetween
    }
}
