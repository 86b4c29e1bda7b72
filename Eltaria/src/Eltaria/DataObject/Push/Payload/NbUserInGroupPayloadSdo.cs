/*
 * Holds a 64-bit count and the time it changed.
 */
using System;

namespace Eltaria.DataObject.Push.Payload
{
    public class NbUserInGroupPayloadSdo
    {
        public long Count { get; set; }
        public DateTime ChangedAt { get; set; }
    }
}
