using System;

namespace Eltaria.DataObject.Kudos
{
    /// <summary>
    /// A kudos received by a user, with how many times.
    /// </summary>
    public class AggregatedUserKudosLightSdo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string MediaShortCode { get; set; }
        public int NumberReceived { get; set; }
    }
}
