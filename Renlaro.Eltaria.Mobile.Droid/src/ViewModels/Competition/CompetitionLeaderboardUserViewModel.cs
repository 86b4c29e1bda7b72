/*
 * Wraps one leaderboard entry for binding. It copies the entry's rank, id, prediction counts,
 * bonus and points, and computes three display flags from where the entry falls inside a run of
 * tied ranks. A null entry leaves every property at its default value.
 */
using System;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Competition;

namespace Renlaro.Eltaria.Mobile.Droid.ViewModels.Competition
{
    public class CompetitionLeaderboardUserViewModel : MvxViewModel
    {
        private long _rank;
        private Guid _id;
        private CompetitionLeaderboardUserSdo _user;
        private int _prognosisCount;
        private int _correctPrognosisCount;
        private int _wrongPrognosisCount;
        private int _bonus;
        private int _points;
        private bool _shouldDisplayRank;
        private bool _shouldDisplayVerticalLines;
        private bool _shouldDisplayHorizontalLines;

        /// <summary>
        /// itemIndex is this row's position, sameRankCount is the size of its tie group, and
        /// firstIndexOfSameRank is where that group starts. The flags assume itemIndex lies inside
        /// the group.
        /// </summary>
        public CompetitionLeaderboardUserViewModel(CompetitionLeaderboardUserSdo user, int itemIndex, int sameRankCount, int firstIndexOfSameRank)
        {
            if (user == null)
            {
                return;
            }

            // Values are copied once here, so later changes to the source object are not reflected
            // in these properties.
            Rank = user.Rank;
            Id = user.Id;
            User = user;
            PrognosisCount = user.PrognosisCount;
            CorrectPrognosisCount = user.CorrectPrognosisCount;
            WrongPrognosisCount = user.WrongPrognosisCount;
            Bonus = user.Bonus;
            Points = user.Points;
            // Rank is shown for an untied entry or for the first row of a tie group. For example,
            // with sameRankCount 3 and firstIndexOfSameRank 5, index 5 shows the rank, index 6
            // gets vertical lines and index 7 gets horizontal lines.
            ShouldDisplayRank = sameRankCount == 1 || sameRankCount > 1 && firstIndexOfSameRank == itemIndex;
            // This is true only for rows strictly between the first and last rows of a group, so a
            // two-way tie never gets vertical lines.
            ShouldDisplayVerticalLines = sameRankCount > 1 && itemIndex > firstIndexOfSameRank && itemIndex < firstIndexOfSameRank + sameRankCount - 1;
            // This marks the last row of a tie group. With sameRankCount 0 all three flags are
            // false.
            ShouldDisplayHorizontalLines = sameRankCount > 1 && itemIndex == firstIndexOfSameRank + sameRankCount - 1;
        }

        public long Rank
        {
            get => _rank;
            set => SetProperty(ref _rank, value);
        }

        public Guid Id
        {
            get => _id;
            set => SetProperty(ref _id, value);
        }

        /// <summary>
        /// Keeps the source object alongside the copied values.
        /// </summary>
        public CompetitionLeaderboardUserSdo User
        {
            get => _user;
            set => SetProperty(ref _user, value);
        }

        public int PrognosisCount
        {
            get => _prognosisCount;
            set => SetProperty(ref _prognosisCount, value);
        }

        public int CorrectPrognosisCount
        {
            get => _correctPrognosisCount;
            set => SetProperty(ref _correctPrognosisCount, value);
        }

        public int WrongPrognosisCount
        {
            get => _wrongPrognosisCount;
            set => SetProperty(ref _wrongPrognosisCount, value);
        }

        public int Bonus
        {
            get => _bonus;
            set => SetProperty(ref _bonus, value);
        }

        public int Points
        {
            get => _points;
            set => SetProperty(ref _points, value);
        }

        public bool ShouldDisplayRank
        {
            get => _shouldDisplayRank;
            set => SetProperty(ref _shouldDisplayRank, value);
        }

        public bool ShouldDisplayVerticalLines
        {
            get => _shouldDisplayVerticalLines;
            set => SetProperty(ref _shouldDisplayVerticalLines, value);
        }

        public bool ShouldDisplayHorizontalLines
        {
            get => _shouldDisplayHorizontalLines;
            set => SetProperty(ref _shouldDisplayHorizontalLines, value);
        }
    }
}
