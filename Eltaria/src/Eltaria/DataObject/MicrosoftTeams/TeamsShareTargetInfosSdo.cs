/*
 * Holds string Id, TeamId, Name and GivenName for one share target, with no logic.
 */
using Eltaria.DataObject.ApiClients;

namespace Eltaria.DataObject.MicrosoftTeams {
    public class TeamsShareTargetInfosSdo {
        public string Id { get; set; }
        public string TeamId { get; set; }
        public string Name { get; set; }
        public string GivenName { get; set; }
    }
}
