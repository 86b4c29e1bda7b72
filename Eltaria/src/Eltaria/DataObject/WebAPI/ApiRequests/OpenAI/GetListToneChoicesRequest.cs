/*
 * Paged tone list request, defaulting to page 1 of 5, with an empty filter list and an optional
 * group scope.
 */
using Eltaria.DataObject.Cognitive;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.OpenAI
{
    public class GetListToneChoicesRequest
    {
        public int Page { get; set; } = 1;
        public int Count { get; set; } = 5;

        public List<TonePromptListFilterSdo> FilteringList { get; set; } = new List<TonePromptListFilterSdo>();
        public Guid? GroupId { get; set; }
    }
}
