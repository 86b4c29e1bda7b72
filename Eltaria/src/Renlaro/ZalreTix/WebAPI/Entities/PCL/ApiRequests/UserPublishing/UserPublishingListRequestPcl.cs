/*
 * List query with an optional upper date bound; FilterType is read and written as its enum name
 * through StringEnumConverter rather than as a number.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Eltaria.DataObject.UserPublishing;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.UserPublishing
{
    public class UserPublishingListRequestPcl
    {
        public DateTime? MaxDate { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public ListFilterTypeSdo FilterType { get; set; }

    }
}
