/*
 * Transaction steps run from None at 0 to AccountProvisionDebit at 14; each Initiate and Validate
 * pair is adjacent, e.g. PromotionLinkInitiate is 1 and PromotionLinkValidate is 2.
 */
namespace Eltaria.DataObject.Gift
{
    public enum GiftTransactionTypeSdo
    {
        None,
        PromotionLinkInitiate,
        PromotionLinkValidate,
        PromotionCreditInitiate,
        PromotionCreditValidate,
        RedemptionAssignInitiate,
        RedemptionAssignValidate,
        PromotionDebitInitiate,
        PromotionDebitValidate,
        /// <summary>
        /// The refusal members come after all the pairs, at 9 to 12.
        /// </summary>
        PromotionCreditRefuse,
        PromotionDebitRefuse,
        RedemptionAssignRefused,
        PromotionLinkRefused,
        AccountProvisionCredit,
        AccountProvisionDebit
    }
}
