/*
 * Two communication kinds; Newsletter is 0 and the default.
 */
namespace Eltaria.DataObject.Communication
{
    public enum CommunicationTypeSdo
    {
        Newsletter,
        Notification
    }
}
