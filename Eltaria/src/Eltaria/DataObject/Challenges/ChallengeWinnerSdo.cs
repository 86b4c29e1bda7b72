namespace Eltaria.DataObject.Challenges;

/// <summary>
/// Le gagnant d'un challenge.
/// </summary>
public class ChallengeWinnerSdo
{
    /// <summary>
    /// Identifies the winning user.
    /// </summary>
    public Guid UserId { get; set; }
    public string? UserPictureUrl { get; set; }
    public string? UserFullname { get; set; }
}
