/*
 * Derives behaviour from a BadgeCriteriaFieldSdo value: its badge type, the user activity metric
 * type and kind it maps to, and which value settings the criterion needs. GetBadgeType feeds
 * IsAuto, IsRank and IsLevelLabelOverridable. GetUserActivityMetricType feeds
 * GetUserActivityMetricKind, which in turn feeds IsMinValueSetRequired and IsBoolValueSetRequired.
 * Several results depend on the enum member's name text, so renaming a member can change what
 * these methods return.
 */
using Eltaria.DataObject.Badge.Enums;
using Eltaria.DataObject.Extensions;
using Eltaria.DataObject.User.ActivityMetrics;
using System;

namespace Eltaria.DataObject.Badge
{
    /// <summary>
    /// Les éléments de l'enumeration BadgeCriteriaFieldSdo sont à mêmes valeurs que les élements de l'enumération UserActivityMetricTypeSdo
    /// Pour faciliter la traduction entre les 2 entre l'API et le back-office.
    /// Bien penser à mettre à jour les 2 fichiers en même temps.
    /// </summary>
    public static class BadgeCriteriaFieldSdoExtensions
    {
        /// <summary>
        /// Manual maps to Manual. Any member whose name starts with "RankBadge", such as
        /// RankBadgeLeaderboardRank, maps to Rank. Everything else maps to Auto, including an
        /// undefined numeric value, whose ToString gives digits.
        /// </summary>
        public static BadgeTypeSdo GetBadgeType(this BadgeCriteriaFieldSdo field)
        {
            switch (field)
            {
                case BadgeCriteriaFieldSdo.Manual:
                    return BadgeTypeSdo.Manual;
                case var _ when field.ToString().StartsWith("RankBadge"):
                    return BadgeTypeSdo.Rank;
                default:
                    return BadgeTypeSdo.Auto;
            }
        }

        /// <summary>
        /// Unlike IsAuto, this is also true for Rank fields, because it excludes only Manual.
        /// </summary>
        public static bool IsAutoCriteria(this BadgeCriteriaFieldSdo field)
        {
            return field != BadgeCriteriaFieldSdo.Manual;
        }

        public static bool IsAuto(this BadgeCriteriaFieldSdo field)
        {
            return field.GetBadgeType() == BadgeTypeSdo.Auto;
        }

        public static bool IsRank(this BadgeCriteriaFieldSdo field)
        {
            return field.GetBadgeType() == BadgeTypeSdo.Rank;
        }

        /// <summary>
        /// True for Manual and Rank fields and for TotalTreesPlanted; false for every other Auto
        /// field.
        /// </summary>
        public static bool IsLevelLabelOverridable(this BadgeCriteriaFieldSdo field)
        {
            if (field.GetBadgeType() != BadgeTypeSdo.Auto) 
            {
                return true;
            }

            if (field == BadgeCriteriaFieldSdo.TotalTreesPlanted)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// For the remaining members, it matches the member name against UserActivityMetricTypeSdo
        /// and passes None as the fallback when no member has that name.
        /// </summary>
        public static UserActivityMetricTypeSdo GetUserActivityMetricType(this BadgeCriteriaFieldSdo field)
        {
            switch (field)
            {
                // En dur à cause des badges manuels déjà créés pour un client, qui ne peuvent donc pas être changés.
                case BadgeCriteriaFieldSdo.Rookie:
                    return UserActivityMetricTypeSdo.TotalShares;

                case BadgeCriteriaFieldSdo.TotalComments:
                    return UserActivityMetricTypeSdo.TotalCommentsExceptLiveComments;

                // Dans les autres cas, les 2 enumérations ont les mêmes valeurs pour les mêmes identifiants.
                default:
                    return field.ToString().ToEnumSafe<UserActivityMetricTypeSdo>(UserActivityMetricTypeSdo.None, true);
            }
        }

        /// <summary>
        /// The kind comes from the mapped metric type whenever that type is not None. The switch
        /// below runs only when the mapping gave None. Example: PositionSignUp gets Int here only
        /// if no UserActivityMetricTypeSdo member matched its name.
        /// </summary>
        public static UserActivityMetricKindSdo GetUserActivityMetricKind(this BadgeCriteriaFieldSdo field)
        {
            var userActivityMetricType = field.GetUserActivityMetricType();

            if (userActivityMetricType != UserActivityMetricTypeSdo.None)
            {
                return userActivityMetricType.GetMetricKind();
            }

            switch (field)
            {
                case BadgeCriteriaFieldSdo.PositionSignUp:
                case BadgeCriteriaFieldSdo.RankBadgeLeaderboardRank:
                    return UserActivityMetricKindSdo.Int;

                default:
                    return UserActivityMetricKindSdo.None;
            }
        }

        /// <summary>
        /// Int-kind fields need a numeric threshold.
        /// </summary>
        public static bool IsMinValueSetRequired(this BadgeCriteriaFieldSdo field)
        {
            return field.GetUserActivityMetricKind() == UserActivityMetricKindSdo.Int;
        }

        public static bool IsBoolValueSetRequired(this BadgeCriteriaFieldSdo field)
        {
            return field.GetUserActivityMetricKind() == UserActivityMetricKindSdo.Bool;
        }

        /// <summary>
        /// True only for PositionSignUp and RankBadgeLeaderboardRank, the same two fields that the
        /// fallback in GetUserActivityMetricKind treats as Int.
        /// </summary>
        public static bool IsValueUsedAsMaxValue(this BadgeCriteriaFieldSdo field)
        {
            return field == BadgeCriteriaFieldSdo.PositionSignUp             
                || field == BadgeCriteriaFieldSdo.RankBadgeLeaderboardRank;
        }
    }
}
