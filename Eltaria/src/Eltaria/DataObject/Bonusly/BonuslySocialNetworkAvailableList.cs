/*
 * Provides a fixed, shared list of five social actions that can earn points, each paired with a
 * blank SonAdminBonuslyConfigSdo. Every action has a hard-coded ActionId, a network and an action
 * type. linkedin appears twice, once with CompanyShare and once with Share.
 */
using Eltaria.DataObject.SocialNetwork;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Bonusly
{
    public static class BonuslySocialNetworkAvailableList
    {
        /// <summary>
        /// This is a public static field, so the list and its config objects exist once for the
        /// whole process. Added entries or changed config properties are seen by every caller.
        /// KeyValuePair is a struct, so the Key and Value of an entry cannot be reassigned in
        /// place.
        /// </summary>
        public static List<KeyValuePair<BonuslySocialActionSdo, SonAdminBonuslyConfigSdo>> BonuslyAvailableSocialNetwork = new List<KeyValuePair<BonuslySocialActionSdo, SonAdminBonuslyConfigSdo>>()
        {
            new KeyValuePair<BonuslySocialActionSdo, SonAdminBonuslyConfigSdo>(new BonuslySocialActionSdo(){ActionId = new Guid("57637e53-a2d3-4cfd-800a-8639976f5491"), NetworkName = SocialNetworkNameSdo.twitter, SocialActionType = SocialActions.SocialActionTypeSdo.Share}, new SonAdminBonuslyConfigSdo()),
            new KeyValuePair<BonuslySocialActionSdo, SonAdminBonuslyConfigSdo>(new BonuslySocialActionSdo(){ActionId = new Guid("9c34870d-32f4-4360-915b-bb735097a7cc"), NetworkName = SocialNetworkNameSdo.linkedin, SocialActionType = SocialActions.SocialActionTypeSdo.CompanyShare}, new SonAdminBonuslyConfigSdo()),
            new KeyValuePair<BonuslySocialActionSdo, SonAdminBonuslyConfigSdo>(new BonuslySocialActionSdo(){ActionId = new Guid("0d574a1e-f24b-4cb3-9522-2a22bcbc0901"), NetworkName = SocialNetworkNameSdo.facebook, SocialActionType = SocialActions.SocialActionTypeSdo.CompanyShare}, new SonAdminBonuslyConfigSdo()),
            new KeyValuePair<BonuslySocialActionSdo, SonAdminBonuslyConfigSdo>(new BonuslySocialActionSdo(){ActionId = new Guid("3fd0487b-e946-4a9b-9b15-50eef21bff75"), NetworkName = SocialNetworkNameSdo.linkedin, SocialActionType = SocialActions.SocialActionTypeSdo.Share}, new SonAdminBonuslyConfigSdo()),
            new KeyValuePair<BonuslySocialActionSdo, SonAdminBonuslyConfigSdo>(new BonuslySocialActionSdo(){ActionId = new Guid("3d74c7a4-03e0-4d45-b116-950afc4df2b3"), NetworkName = SocialNetworkNameSdo.eltaria, SocialActionType = SocialActions.SocialActionTypeSdo.UscAccepted}, new SonAdminBonuslyConfigSdo())
        };
    }
}
