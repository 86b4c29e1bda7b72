/*
 * Maps leaderboard user data objects to view models. Each one gets its list position, how many
 * users share its rank, and the position of the first user with that rank.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.Competition;
using Eltaria.DataObject.Competition;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Extensions
{
    public static class CompetitionLeaderboardUserSdoExtensions
    {
        public static IEnumerable<CompetitionLeaderboardUserViewModel> ToViewModels(this IEnumerable<CompetitionLeaderboardUserSdo> users)
        {
            // Example: with ranks 1, 2, 2, 3, the item at index 2 gets sameRankCount 2 and
            // firstIndexOfSameRank 1. Each item rescans the whole sequence. ToList materializes
            // the results so the projection runs once.
            return users
                .Safe()
                .Select((u, i) => u.ToViewModel(i, users.Count(o => o.Rank == u.Rank), users.Select((o, j)=> new { Index = j, Rank = o.Rank }).FirstOrDefault(o => o.Rank == u.Rank)?.Index ?? 0))
                .ToList();
        }

        public static CompetitionLeaderboardUserViewModel ToViewModel(this CompetitionLeaderboardUserSdo user, int itemIndex, int sameRankCount, int firstIndexOfSameRank)
        {
            return new CompetitionLeaderboardUserViewModel(user, itemIndex, sameRankCount, firstIndexOfSameRank);
        }
    }
}
