using System;

namespace Eltaria.DataObject.Kudos
{
    /// <summary>
    /// A kudos a user received, with who gave it.
    /// </summary>
    public class UserKudosAttributionLightSdo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string MediaShortCode { get; set; }
        public string Message { get; set; }
        public string GiverFullname { get; set; }
    }
}
