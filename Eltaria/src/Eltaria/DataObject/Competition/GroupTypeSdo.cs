/*
 * Eight stage kinds; None is 0 and ThirdPlace is 7.
 */
namespace Eltaria.DataObject.Competition
{
    public enum GroupTypeSdo
    {
        None,
        Other,
        Group,
        RoundOf16,
        QuarterFinals,
        SemiFinals,
        Final,
        ThirdPlace,
    }
}
