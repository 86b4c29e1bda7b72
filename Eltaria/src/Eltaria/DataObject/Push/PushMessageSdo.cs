/*
 * Wraps a serialized payload string together with a System.Type and a UTC timestamp taken when the
 * instance is created.
 */
using System;

namespace Eltaria.DataObject.Push
{
    public class PushMessageSdo
    {
        public Type Type { get; set; }
        public string Payload { get; set; }
        /// <summary>
        /// Initialized from DateTime.UtcNow at construction; the private setter keeps outside code
        /// from changing it afterwards.
        /// </summary>
        public DateTime Date { get; private set; } = DateTime.UtcNow;
    }
}
