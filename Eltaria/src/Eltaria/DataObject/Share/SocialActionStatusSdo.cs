/*
 * Social action status kinds, from Created 0 to ReExecution 3.
 */
namespace Eltaria.DataObject.Share
{
    public enum SocialActionStatusSdo
    {
        Created,
        Reactivated,
        Deleted,
        ReExecution
    }
}
