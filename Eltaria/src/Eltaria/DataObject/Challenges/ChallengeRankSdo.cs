/*
 * Legacy rank shape, marked obsolete; ChallengeUserRankSdo.ToOldRank fills it.
 */
namespace Eltaria.DataObject.Challenges;

[Obsolete("Retrocompatibilité pour le swap et mobile. A supprimer après migration mobile !")]
public class ChallengeRankSdo
{
    public Guid ChallengeId { get; set; }
    public int Rank { get; set; }
    /// <summary>
    /// Nullable here, though ToOldRank always copies a value into it.
    /// </summary>
    public int? Points { get; set; }
    public string? ChallengeName { get; set; }
    public bool IsRegistered { get; set; }
    public string? ChallengePictureUrl { get; set; }
    public Guid UsrId { get; set; }
}
