/*
 * Keeps two challenge lists, current and upcoming, in step with push messages about challenges
 * ending, beginning or becoming available. The three message handlers find or build a ChallengeSdo
 * and move it between lists through RemoveChallenge and AddNewChallenge. Those two pick the target
 * list from the challenge's State, replace PaginatedList with an edited copy and write the
 * response through ChallengeService. Errors are logged rather than thrown, so callers see false,
 * null or nothing.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Challenge;
using Eltaria.DataObject.Challenges;
using Eltaria.DataObject.Push.Payload;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Challenges;

namespace Eltaria.Mobile.Core.ViewModels.Challenges;

public static class ChallengesHelper
{
    /// <summary>
    /// Returns true whenever the ended challenge is listed as current, even if RemoveChallenge
    /// removed nothing. Returns false when it isn't listed or when an exception was logged.
    /// </summary>
    public static async Task<bool> HandleChallengeEndedMessageReceived(ChallengeEndedPayloadSdo obj, UserChallengeListResponse currentChallengesResponse, UserChallengeListResponse upComingChallengesResponse)
    {
        try
        {
            if (currentChallengesResponse?.PaginatedList?.Safe().Any(c => c.Id == obj.ChallengeId) == true)
            {
                var currentChallenge = currentChallengesResponse.PaginatedList.Safe().FirstOrDefault(c => c.Id == obj.ChallengeId);

                // Removal must come before State is set to Completed, because RemoveChallenge only
                // takes a challenge out of the current list while its State is InProgress.
                await RemoveChallenge(currentChallenge, upComingChallengesResponse, currentChallengesResponse);

                currentChallenge.State = ChallengeStateSdo.Completed;

                return true;
            }
        }
        catch (Exception e)
        {
            AppLogger.Instance.TrackException(e);
        }

        return false;
    }

    /// <summary>
    /// Moves a challenge from the upcoming list to the current one. Returns true when it was found
    /// in the upcoming list, and false otherwise or after a logged exception.
    /// </summary>
    public static async Task<bool> HandleChallengeBegunMessageReceived(ChallengeBegunPayloadSdo obj, UserChallengeListResponse currentChallengesResponse, UserChallengeListResponse upcomingChallengesResponse)
    {
        try
        {
            if (upcomingChallengesResponse?.PaginatedList?.Safe().Any(c => c.Id == obj.ChallengeId) == true)
            {
                var upcomingChallenge = upcomingChallengesResponse.PaginatedList.Safe().FirstOrDefault(c => c.Id == obj.ChallengeId);

                // Order matters here. The removal needs the Created state to target the upcoming
                // list, and the add needs InProgress to target the current list. The same object
                // is moved, so anyone holding it sees the new state.
                await RemoveChallenge(upcomingChallenge, upcomingChallengesResponse, currentChallengesResponse);

                upcomingChallenge.State = ChallengeStateSdo.InProgress;

                await AddNewChallenge(upcomingChallenge, upcomingChallengesResponse, currentChallengesResponse);

                return true;
            }
        }
        catch (Exception e)
        {
            AppLogger.Instance.TrackException(e);
        }

        return false;
    }

    /// <summary>
    /// Returns the new challenge once it has been handed to AddNewChallenge. Returns null when
    /// access is denied or an exception occurred. The built object carries only Id, Name and State.
    /// </summary>
    public static async Task<ChallengeSdo> HandleNewChallengeAvailableMessageReceived(NewChallengeAvailablePayloadSdo obj, UserChallengeListResponse currentChallengesResponse, UserChallengeListResponse upcomingChallengesResponse, CancellationToken token)
    {
        try
        {
            // A start date later than UtcNow marks the challenge Created, which sends it to the
            // upcoming list; otherwise it is InProgress and goes to the current list. For example,
            // a challenge starting in an hour lands in upcoming.
            ChallengeSdo newChallenge = new ChallengeSdo()
            {
                Id = obj.ChallengeId,
                Name = obj.ChallengeName,
                State = obj.StartDate > DateTime.UtcNow ? ChallengeStateSdo.Created : ChallengeStateSdo.InProgress
            };

            if (obj.HasAccessRestriction)
            {
                var challengeStatusResponse = await ChallengeService.Instance.GetRank(obj.ChallengeId, token, false);

                // A null response, a failed call or HasAccess being false all drop the challenge
                // without touching either list.
                if (challengeStatusResponse == null || !challengeStatusResponse.Success || !challengeStatusResponse.HasAccess)
                {
                    return null;
                }
            }

            // AddNewChallenge skips the challenge if one with the same Id is already listed, yet
            // newChallenge is still returned.
            await AddNewChallenge(newChallenge, upcomingChallengesResponse, currentChallengesResponse);

            return newChallenge;
        }
        catch (Exception e)
        {
            AppLogger.Instance.TrackException(e);
            return null;
        }
    }

    /// <summary>
    /// Chooses the list by challenge.State: Created targets upcoming and InProgress targets
    /// current. Any other state, or an Id missing from the chosen list, changes nothing. A null
    /// challenge throws inside the try and is only logged.
    /// </summary>
    public static async Task RemoveChallenge(ChallengeSdo challenge, UserChallengeListResponse upcomingChallengesResponse, UserChallengeListResponse currentChallengesResponse)
    {
        try
        {
            if (challenge.State == ChallengeStateSdo.Created && upcomingChallengesResponse != null && upcomingChallengesResponse.PaginatedList.Safe().Any(c => c.Id == challenge.Id))
            {
                var upcomingChallenges = upcomingChallengesResponse.PaginatedList.Safe().ToList();
                upcomingChallenges?.Remove(challenge);

                // The edited copy replaces PaginatedList rather than changing the old sequence in
                // place. The whole response is then written to the cache.
                upcomingChallengesResponse.PaginatedList = upcomingChallenges;

                await ChallengeService.Instance.UpdateUpcomingChallengesCache(upcomingChallengesResponse);
            }
            else if (challenge.State == ChallengeStateSdo.InProgress && currentChallengesResponse != null && currentChallengesResponse.PaginatedList.Safe().Any(c => c.Id == challenge.Id))
            {
                var currentChallenges = currentChallengesResponse.PaginatedList.Safe().ToList();
                currentChallenges?.Remove(challenge);

                currentChallengesResponse.PaginatedList = currentChallenges;

                await ChallengeService.Instance.UpdateCurrentChallengesCache(currentChallengesResponse);
            }
        }
        catch (Exception e)
        {
            AppLogger.Instance.TrackException(e);
        }
    }

    /// <summary>
    /// Mirrors RemoveChallenge. The state picks the list, and an Id already present there blocks a
    /// duplicate. Completed or any other state adds nothing.
    /// </summary>
    public static async Task AddNewChallenge(ChallengeSdo newChallenge, UserChallengeListResponse upcomingChallengesResponse, UserChallengeListResponse currentChallengesResponse)
    {
        try
        {
            if (newChallenge.State == ChallengeStateSdo.Created && upcomingChallengesResponse != null && !upcomingChallengesResponse.PaginatedList.Safe().Any(c => c.Id == newChallenge.Id))
            {
                var upcomingChallenges = upcomingChallengesResponse.PaginatedList.Safe().ToList();
                upcomingChallenges.Add(newChallenge);

                upcomingChallengesResponse.PaginatedList = upcomingChallenges;

                await ChallengeService.Instance.UpdateUpcomingChallengesCache(upcomingChallengesResponse);
            }
            else if (newChallenge.State == ChallengeStateSdo.InProgress && currentChallengesResponse != null && !currentChallengesResponse.PaginatedList.Safe().Any(c => c.Id == newChallenge.Id))
            {
                var currentChallenges = currentChallengesResponse.PaginatedList.Safe().ToList();
                currentChallenges.Add(newChallenge);

                currentChallengesResponse.PaginatedList = currentChallenges;

                // Each branch persists only the list it changed; the other cache is left
                // untouched.
                await ChallengeService.Instance.UpdateCurrentChallengesCache(currentChallengesResponse);
            }
        }
        catch (Exception e)
        {
            AppLogger.Instance.TrackException(e);
        }
    }
}
