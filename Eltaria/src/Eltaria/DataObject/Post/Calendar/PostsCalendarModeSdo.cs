/*
 * Calendar view modes, written by Json.NET as their lower-case member names rather than as
 * numbers.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
namespace Eltaria.DataObject.Post.Calendar
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum PostsCalendarModeSdo
    {
        month,
        week,
        week_compact,
        timeline,
        dashboard,
        planning,
        day,
        detail,
        calendar_day,
        wall
    }
}
