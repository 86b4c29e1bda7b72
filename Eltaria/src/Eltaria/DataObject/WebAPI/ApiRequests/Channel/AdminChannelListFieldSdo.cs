/*
 * Two-value enum; Name is 0 and AudienceName is 1 by declaration order.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.Channel
{
    public enum AdminChannelListFieldSdo
    {
        Name, AudienceName
    }
}
