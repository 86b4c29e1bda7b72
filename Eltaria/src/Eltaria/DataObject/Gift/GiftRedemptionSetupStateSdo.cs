/*
 * Four lowercase states; waitingconfirmation is 0 and the default.
 */
namespace Eltaria.DataObject.Gift
{
    public enum GiftRedemptionSetupStateSdo
    {
        waitingconfirmation,
        confirmed,
        refused,
        desynchronized
    }
}
