namespace Eltaria.Mobile.Common.Models.SocialActivity
{
    /// <summary>
    /// One slice of a social activity pie chart: its share in percent, its name, the title shown
    /// beside it and its colour as a hex string. A slice the API gives no colour keeps the default.
    /// </summary>
    public class ActivityPieChartData
    {
        public double Value { get; set; }

        public string Legend { get; set; }

        public string LegendTitle { get; set; }

        public string Color { get; set; } = "#9E9E9E";
    }
}
