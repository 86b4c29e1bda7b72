/*
 * Holds one competition's leaderboard for a company: the top users, the current user's entry as a
 * separate field, and the total user count.
 */
using Eltaria.DataObject.Authentication.AuthenticationFlow;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Competition
{
    public class CompetitionLeaderboardSdo
    {
        public Guid CompanyId { get; set; }
        public Guid CompetitionId { get; set; }
        public List<CompetitionLeaderboardUserSdo> TopUsers { get; set; }
        public CompetitionLeaderboardUserSdo CurrentUser { get; set; }
        public int TotalUsersCount { get; set; }
    }

    public class CompetitionLeaderboardUserSdo
    {
        public Guid Id { get; set; }
        public Guid CompanyId { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string Username { get; set; }
        /// <summary>
        /// Joins first and last name with one space, and a null part becomes empty, so Firstname
        /// "Ana" with a null Lastname gives "Ana ".
        /// </summary>
        public string Fullname => $"{Firstname} {Lastname}";
        public int Points { get; set; }
        public long Rank { get; set; }
        public int PrognosisCount { get; set; }
        public int CorrectPrognosisCount { get; set; }
        public int WrongPrognosisCount { get; set; }
        public int Bonus { get; set; }
    }
}
