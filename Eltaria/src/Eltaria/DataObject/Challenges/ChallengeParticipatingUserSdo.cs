/*
 * One participant line for a challenge: identity, rank, score, completed rule count and dates,
 * with three members marked obsolete.
 */
namespace Eltaria.DataObject.Challenges;

public class ChallengeParticipatingUserSdo
{
    public Guid Id { get; set; }
    public string Fullname { get; set; }

    [Obsolete("A supprimer une fois la migration avec mobile effectuée.")]
    public string PictureUrl { get; set; }
    /// <summary>
    /// Rank, points and completed rule count are nullable, so a participant may carry none of them.
    /// </summary>
    public int? Rank { get; set; }

    /// <summary>
    /// Score de l'utilisateur, quelque soit l'état de la participation (IsParticipating==false).
    /// </summary>
    public int? Points { get; set; }

    public int? CompletedNumberOfRules { get; set; }

    [Obsolete("A supprimer une fois la migration avec mobile effectuée.")]
    public bool IsCurrentUser { get; set; }
    public DateTime? RegistrationDate { get; set; }
    public DateTime? LastActionDate { get; set; }

    [Obsolete("A supprimer une fois la migration avec mobile effectuée.")]
    public bool IsInTop3 { get; set; }
}
