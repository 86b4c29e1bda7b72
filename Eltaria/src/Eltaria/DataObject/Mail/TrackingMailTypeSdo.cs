/*
 * Four tracked mail kinds; Newsletter is 0 and the default.
 */
namespace Eltaria.DataObject.Mail
{
    public enum TrackingMailTypeSdo
    {
        Newsletter,
        MobileLink,
        UserReactivation,
        ActivityConfirmation
    }
}
