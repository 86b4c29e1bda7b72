/*
 * Paged response for user synchronization processes. It inherits from the generic PagingResponse
 * rather than ControllerResponsePcl, and hands its list, paging request and total count straight
 * to the base constructor.
 */
namespace Eltaria.DataObject.WebAPI.ApiResponses.UserSynchronizationProcess
{
    using System.Collections.Generic;

    using Eltaria.DataObject.User.Synchronization;
    using Eltaria.DataObject.WebAPI.ApiRequests.BaseApiRequest;

    public class UserSynchronizationProcessListResponse : PagingResponse<UserSynchronizationProcessSdo>
    {
        public UserSynchronizationProcessListResponse(List<UserSynchronizationProcessSdo> list, PagingRequest pagingRequest, int total) : base(list, pagingRequest, total)
        {
        }
    }
}
