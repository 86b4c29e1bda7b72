using System;
using Eltaria.DataObject.MicrosoftTeams;

namespace Eltaria.DataObject.O365
{
    /// <summary>
    /// Ties one user's identifiers to a client application's account data. O365UserId may be null,
    /// while UserId always holds a value.
    /// </summary>
    public class O365TokenSdo
    {
        public O365TokenSdo()
        {
        }
        /// <summary>
        /// Unique identifier of O365 token
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// Unique identifier of user (Entraide)
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// Unique identifier of user (Office365)
        /// </summary>
        public Guid? O365UserId { get; set; }

        /// <summary>
        /// Client application name
        /// </summary>
        public string ClientApplicationName { get; set; }
        /// <summary>
        /// Client application account informations
        /// </summary>
        public O365UserInfos UserInfos { get; set; }
    }
}
