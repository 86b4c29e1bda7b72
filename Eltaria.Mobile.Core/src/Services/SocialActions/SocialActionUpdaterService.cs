/*
 * Applies point and rank changes to the current user profile held by EltariaApp.Instance, then
 * refreshes the state that depends on them through UpdateCaches. GetNewUserSummaryAsync is the
 * main path: GetRank shifts or replaces the rank, points are copied when the payload concerns the
 * current user, and a toast may announce earned points. EltariaApp.Instance.LastUpdatedRank is
 * shared state that GetRank and InitializeUserRank advance, so that payloads older than the last
 * applied update are ignored.
 */
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Push.Payload;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Badges;
using Eltaria.Mobile.Core.Services.Context;
using Eltaria.Mobile.Core.Services.Leaderboard;
using Eltaria.Mobile.Core.Services.MoblockCache;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.EmbeddedResources;
using System;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Services.SocialActions;

/// <summary>
/// GetNewUserSummaryAsync starts both fields at 0 and sets them only when it finds a rank above 0
/// or a different point total.
/// </summary>
public class UserSummaryUpdateInfos
{
    public int NewRank { get; set; }

    public int NewPoints { get; set; }
}

public class SocialActionUpdaterService : ServiceBase
{
    private static SocialActionUpdaterService _instance;
    private static readonly object Instancelock = new object();

    public static SocialActionUpdaterService Instance
    {
        get
        {
            // Check if null outside of lock for optimization, this is called
            // more times than the lock will be done.
            if (_instance == null)
            {
                //Wait if needed
                lock (Instancelock)
                    // check again if still null because we while waiting for
                    // lock Instance could have been created
                    if (_instance == null)
                    {
                        _instance = new SocialActionUpdaterService();
                    }
            }

            return _instance;
        }
    }

    /// <summary>
    /// Writes the given totals directly, without the null or staleness checks
    /// GetNewUserSummaryAsync makes, then refreshes dependent caches.
    /// </summary>
    public async Task UpdateContextAfterSocialActionAsync(int points, int rank)
    {
        EltariaApp.Instance.CurrentUserProfile.User.Points = points;
        EltariaApp.Instance.CurrentUserProfile.User.Rank = rank;

        await UpdateCaches();
    }

    public async Task UpdatePostAfterSocialActionAsync(EltariaPostSdo post)
    {
        await MoblockCacheService.Instance.StorePostInCache(post);
    }

    /// <summary>
    /// Returns null when the payload or company context is missing, when nothing changed, or when
    /// any step throws; otherwise it returns the new rank and/or points after updating the profile
    /// and caches.
    /// </summary>
    public async Task<UserSummaryUpdateInfos> GetNewUserSummaryAsync(UserSummaryUpdatedPayloadSdo payload)
    {
        try
        {
            if (payload == null || EltariaApp.Instance?.CurrentCompany == null ||
                EltariaApp.Instance.CurrentCompany.Id == Guid.Empty)
                return null;

            var summary = new UserSummaryUpdateInfos
            {
                NewRank = 0,
                NewPoints = 0
            };

            var changes = false;

            // Manage Rnak
            var newRank = GetRank(payload);
            // GetRank returns 0 for a stale or irrelevant payload; a -1 it stores for the current
            // user also fails this test and is not reported.
            if (newRank > 0)
            {
                summary.NewRank = newRank;
                changes = true;
            }

            // Manage user points
            if (payload.UsrId == EltariaApp.Instance.CurrentUserProfile.User.Id)
            {
                if (payload.TotalPoints != EltariaApp.Instance.CurrentUserProfile.User.Points)
                {
                    summary.NewPoints =
                        EltariaApp.Instance.CurrentUserProfile.User.Points = payload.TotalPoints;
                    changes = true;
                }

                // The toast does not set changes, so a toast alone still returns null without
                // refreshing caches.
                if (payload.IsSacCreator && !payload.HasRemoved && payload.Points > 0)
                {
                    var msg = String.Format(payload.Points == 1 ? EmbeddedResources.Share.TxtEarnedPointLabel : EmbeddedResources.Share.TxtEarnedPointsLabel, payload.Points);
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Success, msg);
                }
            }

            if (!changes)
                return null;

            // Profile changes made above stay in place even if this refresh throws and null is
            // returned.
            await UpdateCaches();

            return summary;
        }
        catch (Exception e)
        {
            AppLogger.Instance.TrackException("Error - SignalR ProcessUserSummaryUpdated", e);
            return null;
        }
    }

    public async Task InitializeUserRank(InitializeUserRankPayloadSdo payload)
    {
        // Stamping the time first makes GetRank ignore any summary payload whose SacDate is
        // earlier than this snapshot.
        EltariaApp.Instance.LastUpdatedRank = DateTime.UtcNow;

        if (EltariaApp.Instance.CurrentUserProfile?.User != null)
        {
            EltariaApp.Instance.CurrentUserProfile.User.Rank = payload.Rank;
            EltariaApp.Instance.CurrentUserProfile.User.Points = payload.Points;
        }

        await UpdateCaches();
    }

    /// <summary>
    /// Each refresh is awaited in turn, so a failure skips the remaining ones and propagates to the
    /// caller.
    /// </summary>
    private async Task UpdateCaches()
    {
        await UserContextService.Instance.UpdateUserContext();
        await UserProfileService.Instance.RefreshSocialActivityAsync();
        await LeaderboardService.Instance.ClearCachesAsync();
        await BadgesService.Instance.ClearBadgesListCacheAsync();
    }

    /// <summary>
    /// Returns the current user's rank after applying the payload, or 0 when the payload changes
    /// nothing. Another user's move shifts the rank by one only when it crosses the current
    /// position; the current user's own payload sets NewRank directly. Each applied payload moves
    /// LastUpdatedRank forward to its SacDate.
    /// </summary>
    private int GetRank(UserSummaryUpdatedPayloadSdo payload)
    {
        //already managed ?
        if (EltariaApp.Instance.LastUpdatedRank > payload.SacDate)
            return 0;

        //another user already in the list
        if (payload.UsrId != EltariaApp.Instance.CurrentUserProfile.User.Id)
        {
            //not in the list
            if (EltariaApp.Instance.CurrentUserProfile.User.Rank == 0)
                return 0;

            //a user 
            if (payload.OldRank > EltariaApp.Instance.CurrentUserProfile.User.Rank ||
                payload.OldRank == -1) //lower position than current user's previous position or NEW
                if (payload.NewRank <= EltariaApp.Instance.CurrentUserProfile.User.Rank &&
                    payload.NewRank != -1) //promotion or same as current user's position
                {
                    EltariaApp.Instance.LastUpdatedRank = payload.SacDate;
                    // Example: at rank 5, another user moving from 8 (or -1, new) to 5 or better
                    // passes the current user, who drops to 6.
                    EltariaApp.Instance.CurrentUserProfile.User.Rank++;
                }
                else //degradation
                {
                    // A move within the ranks below, or staying outside the list, leaves the rank
                    // unchanged.
                    return 0;
                }
            //a user
            else if (payload.OldRank <
                     EltariaApp
                         .Instance.CurrentUserProfile.User
                         .Rank) //higher position than current user's previous position
            {
                if (payload.NewRank >= EltariaApp.Instance.CurrentUserProfile.User.Rank ||
                    payload.NewRank == -1) //degradation  or exit list
                {
                    if (payload.OldRank != -1) //only degradation, leaving is impossible 
                    {
                        EltariaApp.Instance.LastUpdatedRank = payload.SacDate;
                        // Example: at rank 5, another user moving from 2 to 7, or leaving the list
                        // with -1, lifts the current user to 4.
                        EltariaApp.Instance.CurrentUserProfile.User.Rank--;
                    }
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                // Reached when OldRank equals the current rank, which counts as no change.
                return 0;
            }
        }
        else
        {
            EltariaApp.Instance.LastUpdatedRank = payload.SacDate;
            // NewRank is copied even when it is -1, which the caller then reports as no rank
            // change.
            EltariaApp.Instance.CurrentUserProfile.User.Rank = payload.NewRank;
        }

        return EltariaApp.Instance.CurrentUserProfile.User.Rank;
    }
}
