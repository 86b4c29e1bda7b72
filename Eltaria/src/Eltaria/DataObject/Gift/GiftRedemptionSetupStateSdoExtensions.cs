namespace Eltaria.DataObject.Gift
{
    public static class GiftRedemptionSetupStateSdoExtensions
    {
        /// <summary>
        /// A redemption needs confirming while it is waiting for confirmation.
        /// </summary>
        public static bool NeedConfirm(this GiftRedemptionSetupStateSdo state)
        {
            return state == GiftRedemptionSetupStateSdo.waitingconfirmation;
        }
    }
}
