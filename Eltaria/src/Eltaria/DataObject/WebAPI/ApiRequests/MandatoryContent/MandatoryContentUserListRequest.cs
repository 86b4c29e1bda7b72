using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.MandatoryContent
{
    /// <summary>
    /// Get a list of users linked to an instance of mandatory content
    /// </summary>
    public class MandatoryContentUserListRequest
    {
        /// <summary>
        /// Pages start at 1, with five users per page by default.
        /// </summary>
        public int Page { get; set; } = 1;
        public int Count { get; set; } = 5;

        /// <summary>
        /// Filter on "HasRead" property
        /// </summary>
        public MandatoryContentHasReadFilterType HasRead { get; set; }

        /// <summary>
        /// List of filter
        /// Name: Type of data to filter on
        /// Value: Serialized data
        /// </summary>
        public List<MandatoryContentUserListFilterSdo> FilteringList { get; set; }

        /// <summary>
        /// Caps Count at 50. Zero or negative values are left unchanged.
        /// </summary>
        public void Valid()
        {
            if (Count > 50)
                Count = 50;
        }
    }
}
