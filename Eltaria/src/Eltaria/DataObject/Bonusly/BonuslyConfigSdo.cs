/*
 * Gathers one configuration for the Bonusly points feature. It holds a target group and optional
 * audience, a point threshold and point caps per source, the API key and giver email, settings per
 * social action, descriptions per language, and activation flags for the main feature, kudos and
 * praise. KudosMaxGiveable and KudosMaxGiveableUser are two separate kudos limits.
 */
using Eltaria.DataObject.UserGroup;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Bonusly
{
    public class BonuslyConfigSdo
    {
        public BonuslyConfigSdo()
        {

        }

        public Guid Id { get; set; }
        public List<SegmentationGroupSdo> ConfigGroups { get; set; }
        public Guid CurrentGroup { get; set; }
        public Guid? Audience { get; set; }
        public int ThresholdPoint { get; set; }
        public int MaxPoint { get; set; }
        public int MaxPointBadge { get; set; }
        public int MaxPointQuiz { get; set; }
        public int MaxPointSurvey { get; set; }
        public int MaxPointCTA { get; set; }
        public string APIKey { get; set; }
        public string GiverEmail { get; set; }
        /// <summary>
        /// Uses the same key/value element type as
        /// BonuslySocialNetworkAvailableList.BonuslyAvailableSocialNetwork.
        /// </summary>
        public List<KeyValuePair<BonuslySocialActionSdo, SonAdminBonuslyConfigSdo>> SocialNetworkBonuslyConfigs { get; set; }
        public List<BonuslyConfigurationDescriptionSdo> ConfigsDescriptions { get; set; }
        public bool BonuslyActivated { get; set; }
        public bool IsKudosBonuslyActivated { get; set; }
        public int KudosMaxGiveableUser { get; set; }
        public int KudosMaxGiveable { get; set; }

        public bool IsPraiseBonuslyEnabled { get; set; }
    }
}
