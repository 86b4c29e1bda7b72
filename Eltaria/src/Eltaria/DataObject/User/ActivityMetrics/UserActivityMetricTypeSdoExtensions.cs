/*
 * Describes traits of each user activity metric type: its value kind, whether it can be
 * SQL-cached, which metrics compose it, and its matching badge criteria field. IsSqlCachePossible
 * builds on GetMetricKind, and IsComplexeMetric builds on GetComplexeComposingMetrics, so changing
 * either base switch changes the dependent answer.
 */
using System.Collections.Generic;
using System.Linq;

using Eltaria.DataObject.Badge;
using Eltaria.DataObject.Extensions;

namespace Eltaria.DataObject.User.ActivityMetrics
{
    public static class UserActivityMetricTypeSdoExtensions
    {
        /// <summary>
        /// Any metric not listed here falls to the default arm and counts as Int, so only None and
        /// the six listed flags get a different kind.
        /// </summary>
        public static UserActivityMetricKindSdo GetMetricKind(this UserActivityMetricTypeSdo metric) => metric switch
        {
            UserActivityMetricTypeSdo.None => UserActivityMetricKindSdo.None,
            UserActivityMetricTypeSdo.TotalLikes or UserActivityMetricTypeSdo.TotalComments or UserActivityMetricTypeSdo.TotalSocialAccountsLinked
                => UserActivityMetricKindSdo.Int,
            UserActivityMetricTypeSdo.IsNewUser or UserActivityMetricTypeSdo.IsUsingMobileApp or UserActivityMetricTypeSdo.IsAcceptingNotifications or UserActivityMetricTypeSdo.IsKycChecked or UserActivityMetricTypeSdo.IsKycCheckedAbortedKyc or UserActivityMetricTypeSdo.HasPrognosis
                => UserActivityMetricKindSdo.Bool,
            _ => UserActivityMetricKindSdo.Int
        };

        /// <summary>
        /// Every Bool-kind metric is rejected, plus four named exclusions: TotalLikes is Int and
        /// not excluded, so it gives true, while IsNewUser is Bool, so it gives false.
        /// </summary>
        public static bool IsSqlCachePossible(this UserActivityMetricTypeSdo metric) => metric.GetMetricKind() != UserActivityMetricKindSdo.Bool &&
                                                                                        metric != UserActivityMetricTypeSdo.TotalTwitterFollowers &&
                                                                                        metric != UserActivityMetricTypeSdo.TotalTreesPlanted &&
                                                                                        metric != UserActivityMetricTypeSdo.Human &&
                                                                                        metric != UserActivityMetricTypeSdo.PositionSignUp;

        /// <summary>
        /// Human is the only metric that currently gives true, because it is the only arm in
        /// GetComplexeComposingMetrics with a non-empty list.
        /// </summary>
        public static bool IsComplexeMetric(this UserActivityMetricTypeSdo metric) => metric.GetComplexeComposingMetrics().Any();

        /// <summary>
        /// Builds a new list on each call, so a caller changing the result does not affect later
        /// calls.
        /// </summary>
        public static List<UserActivityMetricTypeSdo> GetComplexeComposingMetrics(this UserActivityMetricTypeSdo metric) => metric switch
        {
            UserActivityMetricTypeSdo.Human => new List<UserActivityMetricTypeSdo>
            {
                UserActivityMetricTypeSdo.TotalShares,
                UserActivityMetricTypeSdo.TotalLikes,
                UserActivityMetricTypeSdo.TotalComments,
                UserActivityMetricTypeSdo.TotalArticleUgcAccepted
            },
            _ => new List<UserActivityMetricTypeSdo>()
        };

        public static BadgeCriteriaFieldSdo? GetBadgeCriteriaField(this UserActivityMetricTypeSdo metric)
        {
            // TotalCommentsExceptLiveComments has no same-named field and is mapped to
            // TotalComments by hand; every other metric is looked up by its enum name as text.
            return metric switch
            {
                UserActivityMetricTypeSdo.TotalCommentsExceptLiveComments => BadgeCriteriaFieldSdo.TotalComments,
                _ => metric.ToString().ToEnumSafe<BadgeCriteriaFieldSdo>(true)
            };
        }
    }
}
