/*
 * Five frequencies; None is 0 and Quarterly is 4.
 */
namespace Eltaria.DataObject.Forest.AutoGifter
{
    public enum ForestAutoGifterFrequencySdo
    {
        None,
        OneTimeOnly,
        Weekly,
        Monthly,
        Quarterly
    }
}
