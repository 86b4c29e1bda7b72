using System;

namespace Eltaria.DataObject.Kudos
{
    /// <summary>
    /// A user a kudos is given to.
    /// </summary>
    public class KudosRecipientSdo
    {
        public Guid Id { get; set; }
        public Guid UserId { get; set; }
        public string FullName { get; set; }
    }
}
