/*
 * Time steps for grouping statistics; None is last, with value 5.
 */
using System;

namespace Eltaria.DataObject.StatsV2.Request
{
    public enum Granularity
    {
        Hour,
        Day,
        Month,
        Year,
        DayOfWeek,
        None
    }
}
