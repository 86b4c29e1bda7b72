/*
 * Returns the paid media settings: the current currency and those on offer, the social networks,
 * and a saved total as both a number and a display label; the two are set separately, so nothing
 * here keeps them in step.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.Stats.MemberEngagement;
using Eltaria.DataObject.Stats.PaidMedia;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Stats
{
    public class PaidMediaSettingsResponse : ControllerResponsePcl
    {
        public PaidMediaCurrencySdo CurrentCurrency { get; set; }
        public IEnumerable<PaidMediaCurrencySdo> AvailableCurrencies { get; set; }
        public IEnumerable<PaidMediaSocialNetworkSdo> SocialNetworks { get; set; }
        public int TotalSaved { get; set; }
        public string LabelTotalSaved { get; set; }
    }
}
