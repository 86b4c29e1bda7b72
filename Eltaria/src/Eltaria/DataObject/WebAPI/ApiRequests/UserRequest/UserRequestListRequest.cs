using Eltaria.DataObject.UserRequest;
using System;

namespace Eltaria.DataObject.WebAPI.ApiRequests.UserRequest
{
    public class UserRequestListRequest
    {
        // Standard filters
        public UserRequestStateSdo? FilteredState { get; set; }
        public string Terms { get; set; }

        // Advanced filters
        public Guid? SelectedKind { get; set; } = null;
        public Guid? SelectedForm { get; set; } = null;

        // Paging properties
        /// <summary>
        /// Key is used to identify which users should have access to a list.
        /// PublicUserRequests will use the audience links to get the user's audiences,
        /// They will then identify if the request corresponds to any of the users audiences.
        /// </summary>
        public UserRequestListKeySdo? ListKey { get; set; } = null;
        public int MyProperty { get; set; }
        /// <summary>
        /// Unlike the other list requests, Page and NbPerPage have no defaults and arrive as 0 when
        /// omitted. Nullable filters stay null.
        /// </summary>
        public int Page { get; set; }
        public int NbPerPage { get; set; }
        public UserRequestListSortingSdo Sorting { get; set; }
        public Guid? SelectedAudience { get; set; } = null;
    }
}
