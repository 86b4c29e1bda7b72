using System;

namespace Eltaria.DataObject.Kudos
{
    /// <summary>
    /// A kudos a user can give.
    /// </summary>
    public class KudosLightSdo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string MediaShortCode { get; set; }
        public string Placeholder { get; set; }
        public int BonuslyPoints { get; set; }
    }
}
