/*
 * Holds a user's raw activity counts and leaderboard position for a date, and turns them into
 * graph values. GetGraphData scales each count through GetScore against a fixed reference count,
 * and converts the rank through GetScoreRank so that first place draws highest. GetDefault builds
 * a placeholder flagged IsDefaultNoData.
 */
using System;

namespace Eltaria.DataObject.EaScore
{
    public class UserEaScoreSdo
    {
        public bool IsDefaultNoData { get; set; }
        public Guid UsrId { get; set; }
        public Guid CopId { get; set; }
        public DateTime Date { get; set; }

        public int LeaderboardRank { get; set; }
        public int LeaderboardScore { get; set; }
        public int LeaderboardTotalUsers { get; set; }

        public int ReadingCount { get; set; }
        public int UgcCreationCount { get; set; }
        public int InternalActionsCount { get; set; }
        public int SharesCount { get; set; }
        public int LikesCount { get; set; }
        public int SizeBtoB { get; set; }
        public int SizeBtoC { get; set; }
        public int ClicksCount { get; set; }

        // to convert a score from graph to display to the user
        public double GetScore(int count, int topUserCount, double graphBorneMax)
        {
            // Linear scaling with a cap: count 30, reference 60 and maximum 10 give 30*10/60 = 5,
            // while count 90 gives 15, capped to 10. The cast to double stops integer truncation.
            // A topUserCount of 0 gives infinity, which the cap turns into the maximum, or NaN
            // when count is also 0.
            var score = (double)count * graphBorneMax / topUserCount;
            return Math.Min(graphBorneMax, score);
        }

        // to convert a rank from graph to display to the user
        public double GetScoreRank(int count, int topUserCount, double graphBorneMax)
        {
            // Zero or negative rank means unranked and maps to 0, the bottom of the graph.
            if (count <= 0)
            {
                return 0d;
            }

            // Shifting by one makes rank 1 score 0 before inversion, so first place gets the full
            // maximum: with 100 users and maximum 10, rank 1 gives 10 and rank 11 gives 10 -
            // 10*10/100 = 9.
            var countAjust = count - 1;
            var res = GetScore(countAjust, topUserCount, graphBorneMax);

            return graphBorneMax - res;
        }

        public UserEaScoreGraphDataSdo GetGraphData(double graphBorneMax = 10d)
        {
            // The second arguments are the reference counts at which each metric reaches the graph
            // maximum, for example 60 readings or 2 UGC creations; only the rank axis uses the
            // leaderboard's total user count instead.
            return new UserEaScoreGraphDataSdo
            {
                IsDefaultNoData = IsDefaultNoData,
                Date = Date,
                Reading = GetScore(ReadingCount, 60, graphBorneMax),
                Ugc = GetScore(UgcCreationCount, 2, graphBorneMax),
                Internal = GetScore(InternalActionsCount, 30, graphBorneMax),
                Shares = GetScore(SharesCount, 30, graphBorneMax),
                Likes = GetScore(LikesCount, 30, graphBorneMax),
                Clicks = GetScore(ClicksCount, 200, graphBorneMax),
                B2B = GetScore(SizeBtoB, 1000, graphBorneMax),
                B2C = GetScore(SizeBtoC, 1000, graphBorneMax),
                Rank = GetScoreRank(LeaderboardRank, LeaderboardTotalUsers, graphBorneMax)
            };
        }

        public static UserEaScoreSdo GetDefault(Guid usrId, Guid copId)
        {
            // Date uses local DateTime.Today; all counts and the rank stay 0, so GetGraphData on
            // this placeholder yields zeros on every axis.
            return new UserEaScoreSdo
            {
                UsrId = usrId,
                CopId = copId,
                Date = DateTime.Today,
                IsDefaultNoData = true
            };
        }
    }
}
