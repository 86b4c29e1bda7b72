/*
 * Sorts point logs on one field; Priority ranks this rule among several sorting rules.
 */
namespace Eltaria.DataObject.Bonusly
{
    public class BonuslyLogPointsSortingSdo
    {
        public BonuslyLogPointsFieldSdo Field { get; set; }
        public bool IsDescending { get; set; }
        public int Priority { get; set; }
    }
}
