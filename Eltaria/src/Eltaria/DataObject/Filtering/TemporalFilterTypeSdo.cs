/*
 * Unknown is 0 and the default; None sits at 7 and Quarter at 8.
 */
namespace Eltaria.DataObject.Filtering
{
    public enum TemporalFilterTypeSdo
    {
        Unknown,
        Today,
        Yesterday,
        Lastweek,
        Last30Days,
        Last6Months,
        Last12Months,
        None,
        Quarter
    }
}
