/*
 * Outcome of a share: the share URL, a code, and flags for success and for a reached daily limit.
 */
namespace Eltaria.DataObject.Share
{
    public class ShareResultSdo
    {
        public ShareResultSdo() { }

        public string ShareUrl { get; set; }

        public string Code { get; set; }

        public bool IsDailyLimitReached { get; set; }

        public bool IsSuccessFull { get; set; }
    }
}
