/*
 * Holds one conversion rate from an origin currency to a target currency.
 */
namespace Eltaria.DataObject.Common.Money
{
    public class ExchangeRateSdo
    {
        public CurrencySdo origin { get; set; }

        public CurrencySdo target { get; set; }

        public decimal exchangeRate { get; set; }
    }
}
