/*
 * Outcome of a social account cache fill: result and message strings, its date and a nullable last
 * success date.
 */
using System;

namespace Eltaria.DataObject.SocialAccount.List
{
    public class SocialAccountCacheFillInfoSdo
    {
        public string Result { get; set; }
        public string Message { get; set; }
        public DateTime Date { get; set; }
        public DateTime? LastSuccessDate { get; set; }
    }
}
