/*
 * Pairs a timing period with its display text and exposes the period's integer value, its member
 * name, and its place in the fixed display order. A period missing from that order gets -1.
 */
namespace Eltaria.DataObject.WallOfFame.Filters
{
    public class WallOfFameTimingPeriodFilterSdo
    {
        public WallOfFameTimingPeriodFilterSdo() { }
        public WallOfFameTimingPeriodFilterSdo(WallOfFameTimingPeriodSdo period, string text)
        {
            this.Period = period;
            this.Text = text;
        }
        public WallOfFameTimingPeriodSdo Period { get; set; }
        public int GetValue()
        {
            return (int)this.Period;
        }
        public string GetValueName()
        {
            //Reprend la propriété déclarée (uniquement suplémentaire par rapport à GetValue
            return $"{this.Period}";
        }
        public string Text { get; set; }

        public int DisplayOrder()
        {
            return this.Period.DisplayOrder();
        }
    }
}
