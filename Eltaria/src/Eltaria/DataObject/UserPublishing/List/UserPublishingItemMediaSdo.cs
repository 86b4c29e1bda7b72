/*
 * Describes one media item attached to a publishing entry. Json.NET writes its Type as the enum
 * name string rather than as a number.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Eltaria.DataObject.Media;

namespace Eltaria.DataObject.UserPublishing.List
{
    public class UserPublishingItemMediaSdo
    {
        public Guid Id { set; get; }
        public string Url { set; get; }
        public string Short { set; get; }

        [JsonConverter(typeof(StringEnumConverter))]
        public MediaTypeSdo Type { get; set; }
    }
}
