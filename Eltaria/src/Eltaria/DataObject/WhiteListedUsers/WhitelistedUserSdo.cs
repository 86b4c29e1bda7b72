using System;

namespace Eltaria.DataObject.WhitelistedUsers
{
    /// <summary>
    /// EltariaUserId stays null until the whitelisted username is linked to an account.
    /// </summary>
    public class WhitelistedUserSdo
    {
        public Guid Id { get; set; }
        public string Username { get; set; }
        public bool IsAllowed { get; set; }
        public bool IsTrusted { get; set; }
        public Guid? EltariaUserId { get; set; }
        public Guid? CreatorId { get; set; }
        public string CreatorFullname { get; set; }
        public DateTime CreationDate { get; set; }
    }
}
