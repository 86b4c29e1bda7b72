/*
 * Holds the best-by-clicks and best-by-opens newsletter results side by side.
 */
namespace Eltaria.DataObject.Communication.Stats
{
    public class BestNewsletterResultSdo
    {
        public BestNewsletterStatSdo BestClick { get; set; }
        public BestNewsletterStatSdo BestOpen { get; set; }
    }
}
