using Eltaria.DataObject.UserRequest;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.UserRequest
{
    /// <summary>
    /// Parameters to create or edit a user request form kind
    /// </summary>
    public class UserRequestFormKindCreateRequest
    {
        /// <summary>
        /// Contents associated to the kind.
        /// </summary>
        public List<UserRequestFormKindEditSdo> ContentList { get; set; }

        /// <summary>
        /// When provided on modification, it update the form kind with the Id, otherwise, it creates a new one.
        /// </summary>
        public Guid? Id { get; set; }
    }
}
