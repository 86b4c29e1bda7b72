/*
 * Six lowercase states; init is 0 and linkrefused is 5.
 */
namespace Eltaria.DataObject.Gift
{
    public enum GiftPromotionSetupStateSdo
    {
        init,
        running,
        completed,
        blocked,
        waitingcreditconfirmation,
        linkrefused
    }
}
