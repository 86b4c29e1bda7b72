using Eltaria.DataObject.Common;

namespace Eltaria.DataObject.Common.Money
{
    public static class CurrencySdoExtensions
    {
        /// <summary>
        /// Formats an amount for display with at most two decimals and no padding, e.g. 12.5 gives
        /// "$12.5" or "12.5 €".
        /// </summary>
        public static string GetDisplayValue(this CurrencySdo ccs, decimal amount)
        {
            // The "0.##" format rounds, so 3.456 shows as 3.46 and 3 shows as 3.
            var displayAmount = string.Format("{0:0.##}", amount);

            switch (ccs)
            {
                case CurrencySdo.USD:
                    return $"${displayAmount}";
                case CurrencySdo.EUR:
                // Any currency other than USD falls back to the euro layout with the symbol after
                // the amount.
                default:
                    return $"{displayAmount} €";
            }
        }

        /// <summary>
        /// Base currency.
        /// </summary>
        /// <returns>
        /// <see cref="CurrencySdo.EUR"/>.
        /// </returns>
        public static CurrencySdo BaseMoney()
        {
            return CurrencySdo.EUR;
        }

        /// <summary>
        /// Whether <paramref name="ccs"/> is base currency or not.
        /// </summary>
        /// <param name="ccs"> The currency to check. </param>
        /// <returns>
        /// True if <paramref name="ccs"/> is base currency, otherwise, false.
        /// </returns>
        public static bool IsBaseMoney(this CurrencySdo ccs)
        {
            return ccs == BaseMoney();
        }
    }
}
