/*
 * Wraps the users shown on a challenge dashboard; the sequence starts null.
 */
namespace Eltaria.DataObject.Challenges;

public class ChallengeDashboardSdo
{
    public IEnumerable<ChallengeUserDashboardSdo> Users { get; set; } = null!;
}
