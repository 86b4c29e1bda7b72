using System.Collections.Generic;
using Eltaria.DataObject.User.Leaderboard;

namespace Eltaria.Mobile.Core.ViewModels.Leaderboard
{
    /// <summary>
    /// A list of ranked users shown as one board of the leaderboard screen.
    /// </summary>
    public class LeaderboardBoard
    {
        public LeaderboardBoard(List<LeaderboardUserSdo> board)
        {
            Board = board;
        }

        public List<LeaderboardUserSdo> Board { get; }
    }
}
