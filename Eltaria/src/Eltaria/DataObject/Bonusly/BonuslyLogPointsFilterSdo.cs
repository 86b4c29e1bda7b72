/*
 * Filters point logs on one field, with the filter value carried as JSON text.
 */
namespace Eltaria.DataObject.Bonusly
{
    public class BonuslyLogPointsFilterSdo
    {
        public BonuslyLogPointsFieldSdo Field { get; set; }
        public string JsonValue { get; set; }
    }
}
