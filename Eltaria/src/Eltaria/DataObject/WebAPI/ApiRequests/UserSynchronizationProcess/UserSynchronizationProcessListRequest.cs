/*
 * Lists synchronization processes with only the paging members it inherits from PagingRequest.
 */
using Eltaria.DataObject.Extensions;
using Eltaria.DataObject.WebAPI.ApiRequests.BaseApiRequest;

namespace Eltaria.DataObject.WebAPI.ApiRequests.UserSynchronizationProcess
{
    public class UserSynchronizationProcessListRequest : PagingRequest
    {
    }
}
