/*
 * Lists share targets under one share type, and IsValid checks the count and fields that each type
 * needs; Anonymize replaces the targets with a new empty list.
 */
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Extensions;
using Eltaria.DataObject.MicrosoftTeams.Enums;

namespace Eltaria.DataObject.MicrosoftTeams
{
    public class TeamsShareTargetSdo
    {
        public List<TeamsShareTargetInfosSdo> Targets { get; set; }

        public MicrosoftTeamsShareType ShareType { get; set; }

        public void Anonymize()
        {
            Targets = new List<TeamsShareTargetInfosSdo>();
        }

        /// <summary>
        /// Channel needs exactly one target with a non-blank TeamId, Chat exactly one target, and
        /// Users at least one with every GivenName non-null; any other type returns false.
        /// </summary>
        public bool IsValid()
        {
            if (ShareType == MicrosoftTeamsShareType.Channel)
                return Targets.Safe().Count() == 1 && !string.IsNullOrWhiteSpace(Targets[0].TeamId);

            if (ShareType == MicrosoftTeamsShareType.Users)
                return Targets.Safe().Any() && Targets.Safe().All(t => t.GivenName != null);

            if (ShareType == MicrosoftTeamsShareType.Chat)
                return Targets.Safe().Count() == 1;

            return false;
        }
    }
}
