/*
 * Holds one share target: id, name, optional given name, share type and chat type. The full
 * constructor never sets ChatType, so it keeps its enum default, and the empty constructor leaves
 * every property unset.
 */
using Eltaria.DataObject.MicrosoftTeams.Enums;

namespace Eltaria.DataObject.MicrosoftTeams
{
    public class MicrosoftTeamsShareTargetSdo
    {
        public MicrosoftTeamsShareTargetSdo(string id, string name, MicrosoftTeamsShareType shareType, string givenName = null)
        {
            Id = id;
            Name = name;
            ShareType = shareType;
            GivenName = givenName;
        }

        public MicrosoftTeamsShareTargetSdo()
        {
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public string GivenName { get; set; }
        public MicrosoftTeamsShareType ShareType { get; set; }
        public MicrosoftTeamsChatType ChatType { get; set; }
    }
}
