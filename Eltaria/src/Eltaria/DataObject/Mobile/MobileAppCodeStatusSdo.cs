/*
 * Assignment states of a mobile app code; NotAssigned is 0 and the default.
 */
namespace Eltaria.DataObject.Mobile
{
    public enum MobileAppCodeStatusSdo
    {
        NotAssigned = 0,
        AssignedToUser = 1,
        UserConnectedToApp = 2,
        TemporaryAssignedToUser = 3
    }
}
