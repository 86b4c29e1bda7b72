namespace Eltaria.DataObject.WallOfFame
{
    public enum WallOfFameTimingPeriodSdo
    {
        Last_30_Days,
        Last_3_Months,
        Last_6_Months,
        Last_12_Months,
        Current_Year,
        Previous_Year,
        Current_Month,
        Previous_Month,
        Current_Quarter,
        Previous_Quarter,
        Custom_Range,
        /// <summary>
        /// Last 7 days (rolling)
        /// From today date (at midnight) to D-6 (at midnight)
        /// </summary>
        Last_7_Days = 11
    }
}
