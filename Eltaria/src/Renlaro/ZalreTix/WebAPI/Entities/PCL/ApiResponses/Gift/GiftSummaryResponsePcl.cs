/*
 * Returns two user redemption lists: redemptions still waiting for validation and redemptions
 * already validated.
 */
using Eltaria.DataObject.Gift;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Gift
{
    public class GiftSummaryResponsePcl : ControllerResponsePcl
    {
        public GiftSummaryResponsePcl() { }

        public UserHavingRedemptionListSdo WaitingValidationRedemptionList { get; set; }
        public UserHavingRedemptionListSdo ValidatedRedemptionList { get; set; }
    }
}
