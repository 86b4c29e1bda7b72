/*
 * Campaign kinds usable as a filter, numbered 0 to 2.
 */
using System;
using Eltaria.DataObject.Common;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Campaign
{
    public enum CampaignTypeFilterSdo
    {
        Highlight, Double, Triple
    }
}
