/*
 * Estimated SMS price against a balance, with user and error counts.
 */
namespace Eltaria.DataObject.Sms
{
    public class SmsPriceSdo
    {
        public double EstimatedPrice { get; set; }

        /// <summary>
        /// True only when the estimate exceeds the balance, e.g. a balance of 10 and a price of 12;
        /// equal values give false.
        /// </summary>
        public bool IsBalanceReached => (Balance - EstimatedPrice < 0);

        public double Balance { get; set; }

        public int NbUser { get; set; }

        public int NbUserInError { get; set; }
    }
}
