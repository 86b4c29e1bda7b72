namespace Eltaria.Mobile.Common.Models.SocialActivity
{
    /// <summary>
    /// One point of the social activity line chart: a value and the label under it.
    /// </summary>
    public class ActivityAreaChartData
    {
        public int Value { get; set; }

        public string Legend { get; set; }
    }
}
