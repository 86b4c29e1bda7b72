namespace Eltaria.DataObject.StatsV2.Request
{
    /// <summary>
    /// SdoEnum for type of chart.
    /// </summary>
    public enum ChartType
    {
        /// <summary>
        /// XYChart
        /// </summary>
        XYChart,

        /// <summary>
        /// PieChart
        /// </summary>
        PieChart,

        /// <summary>
        /// Radar Chart
        /// </summary>
        RadarChart,

        /// <summary>
        /// Venn Chart
        /// </summary>
        VennChart,

        /// <summary>
        /// The exported grid as a ChartResultItem
        /// </summary>
        Grid
    }
}
