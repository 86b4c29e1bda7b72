/*
 * One leaderboard row: identity, points and rank, a photo link, whether it is the viewer, and
 * optional tree count and CO2 offset.
 */
using System;

namespace Eltaria.DataObject.User.Leaderboard
{
    public class LeaderboardUserSdo
    {
        public Guid Id { get; set; }
        
        public Guid CompanyId { get; set; }
        
        public string FirstName { get; set; }
        
        public string LastName { get; set; }

        public string Username { get; set; }

        public int Points { get; set; }

        public int Rank { get; set; }

        public string PhotoUrl { get; set; }

        public bool IsCurrentUser { get; set; }

        public int? TreeCount { get; set; }

        public double? CO2TonsOffset { get; set; }
    }
}
