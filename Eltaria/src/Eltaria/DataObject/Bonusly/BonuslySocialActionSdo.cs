/*
 * Identifies a social action by its id, network and action type, and holds two formatted texts for
 * user and admin display.
 */
using Eltaria.DataObject.SocialNetwork;
using System;

namespace Eltaria.DataObject.Bonusly
{
    public class BonuslySocialActionSdo
    {
        public BonuslySocialActionSdo()
        {

        }

        public Guid ActionId { get; set; }
        public SocialNetworkNameSdo NetworkName { get; set; }
        public SocialActions.SocialActionTypeSdo SocialActionType { get; set; }
        public string FormattedSocialActionType { get; set; }
        public string FormattedAdminActionType { get; set; }
    }
}
