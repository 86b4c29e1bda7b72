/*
 * Rarity tiers from Popular at 1 to Legendary at 6; None is 0.
 */
namespace Eltaria.DataObject.Badge
{
    public enum RaritySdo
    {
        None = 0,
        Popular = 1,
        Common = 2,
        UnCommon = 3,
        Rare = 4,
        Epic = 5,
        Legendary = 6
    }
}
