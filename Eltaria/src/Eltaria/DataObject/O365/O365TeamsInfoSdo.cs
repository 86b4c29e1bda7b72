using System;
using Eltaria.DataObject.MicrosoftTeams;

namespace Eltaria.DataObject.O365
{
    /// <summary>
    /// Data object for Microsoft MsTeams informations
    /// </summary>
    public class O365TeamsInfoSdo
    {
        /// <summary>
        /// Sets nothing: the Guid fields start as Guid.Empty and O365UserId as null until it is
        /// known.
        /// </summary>
        public O365TeamsInfoSdo()
        {
        }
        /// <summary>
        /// Entraide user identifier
        /// </summary>
        public Guid UserId { get; set; }
        /// <summary>
        /// Office365 user unique identifier
        /// </summary>
        public Guid? O365UserId { get; set; }
        /// <summary>
        /// The 365 tenant identifier
        /// </summary>
        public Guid TenantId { get; set; }
        /// <summary>
        /// The MsTeams app identifier
        /// </summary>
        public Guid MsTeamsAppId { get; set; }
    }
}
