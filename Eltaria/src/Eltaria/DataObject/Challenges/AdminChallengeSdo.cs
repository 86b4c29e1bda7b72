/*
 * Describes one challenge for the admin: its logo media, name, dates, state, template and
 * audience, and whether it currently has participants.
 */
using Eltaria.DataObject.Images;

namespace Eltaria.DataObject.Challenges;

public class AdminChallengeSdo
{
    public Guid Id { get; set; }

    /// <summary>
    /// Marked obsolete in favour of LogoMediaId and LogoMediaShort, which carry the logo beside it.
    /// </summary>
    [Obsolete("Utiliser plutôt LogoMediaId ou LogoMediaShort")]
    public string? Visual { get; set; }
    public Guid LogoMediaId { get; set; }
    public string? LogoMediaShort { get; set; }
    public string Name { get; set; }
    public string? Description { get; set; }
    public DateTime CreatedAt { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
    public ChallengeStateSdo State { get; set; }
    public ChallengeTemplateSdo TemplateType { get; set; }

    /// <summary>
    /// Le challenge a actuellement des participants.
    /// </summary>
    public bool HasProgression { get; set; }

    public string? AudienceName { get; set; }
    public bool IsCalculatedAudience { get; set; }
}
