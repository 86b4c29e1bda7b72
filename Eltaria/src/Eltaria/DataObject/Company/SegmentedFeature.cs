/*
 * Numbered 1 to 4, so a default 0 matches no feature.
 */
namespace Eltaria.DataObject.Company
{
    public enum SegmentedFeature
    {
        Video = 1,
        Bonusly = 2,
        EltariaAI = 3,
        Panopli = 4
    }
}
