/*
 * Value type of an activity metric: none, integer or boolean.
 */
namespace Eltaria.DataObject.User.ActivityMetrics
{
    public enum UserActivityMetricKindSdo
    {
        None = 0,
        Int = 1,
        Bool = 2
    }
}
