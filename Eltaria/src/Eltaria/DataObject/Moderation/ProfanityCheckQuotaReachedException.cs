/*
 * Parameterless exception type carrying no message or extra data.
 */
using System;

namespace Eltaria.DataObject.Moderation
{
    public class ProfanityCheckQuotaReachedException : Exception
    {
        public ProfanityCheckQuotaReachedException() : base()
        {
        }
    }
}
