namespace Eltaria.DataObject.Challenges;

public class ChallengeSdo
{
    public Guid Id { get; set; }

    [Obsolete("Utiliser LogoId ou LogoShort.")]
    public string? Visual { get; set; }

    public Guid LogoId { get; set; }

    public string? LogoShort { get; set; }

    public string? Name { get; set; }
    public string? Description { get; set; }
    public DateTime StartDateUtc { get; set; }
    public DateTime EndDateUtc { get; set; }

    public ChallengeStateSdo State { get; set; }

    /// <summary>
    /// Null when there is no winner.
    /// </summary>
    public ChallengeWinnerSdo? Winner { get; set; } = null;

    /// <summary>
    /// Type de challenge. Fait varier la mise en forme.
    /// </summary>
    public ChallengeTemplateSdo TemplateType { get; set; }

    public bool CanUserJoin { get; set; }

    /// <summary>
    /// L'utilisateur a déjà joint ce challenge.
    /// </summary>
    public bool IsUserParticipating { get; set; }
}
