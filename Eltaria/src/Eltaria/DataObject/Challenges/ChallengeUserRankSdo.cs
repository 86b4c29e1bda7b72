namespace Eltaria.DataObject.Challenges;

public class ChallengeUserRankSdo
{
    public Guid ChallengeId { get; set; }

    public Guid UsrId { get; set; }

    public string? ChallengeName { get; set; }

    public int Rank { get; set; }

    public int Points { get; set; }

    public ChallengeUserRankStatusSdo Status { get; set; }

    public bool HasAccessRestriction { get; set; }

    /// <summary>
    /// Builds the legacy rank shape. Any status other than NotRegistered counts as registered, and
    /// the picture is always empty.
    /// </summary>
    public ChallengeRankSdo ToOldRank()
    {
        return new ChallengeRankSdo
        {
            ChallengeId = ChallengeId,
            ChallengeName = ChallengeName,
            ChallengePictureUrl = string.Empty,
            IsRegistered = Status != ChallengeUserRankStatusSdo.NotRegistered,
            Points = Points,
            Rank = Rank,
            UsrId = UsrId
        };
    }
}
