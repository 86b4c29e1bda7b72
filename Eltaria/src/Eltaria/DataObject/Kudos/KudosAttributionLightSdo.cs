using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Kudos
{
    /// <summary>
    /// A kudos given by a user to one or several users.
    /// </summary>
    public class KudosAttributionLightSdo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string MediaShortCode { get; set; }
        public string Message { get; set; }
        public Guid GiverId { get; set; }
        public string GiverFullname { get; set; }
        public bool IsPrivate { get; set; }
        public List<KudosRecipientSdo> Recipients { get; set; }
    }
}
