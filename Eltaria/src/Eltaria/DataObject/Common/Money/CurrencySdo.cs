/*
 * Two currencies; USD is 0, so an unset currency reads USD.
 */
namespace Eltaria.DataObject.Common.Money
{
    public enum CurrencySdo
    {
        USD,
        EUR
    }
}
