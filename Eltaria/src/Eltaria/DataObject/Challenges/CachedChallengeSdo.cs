namespace Eltaria.DataObject.Challenges;

public class CachedChallengeSdo
{
    public Guid Id { get; set; }
    public Guid CompanyId { get; set; }
    public string Name { get; set; } = null!;

    public ChallengeTemplateSdo TemplateType { get; set; }

    public DateTime StartDate { get; set; }

    public DateTime EndDate { get; set; }

    /// <summary>
    /// Groupe d'audience dans les groupes d'audience ou null si pas de restrictions.
    /// </summary>
    public Guid? AudienceRuleId { get; set; }

    /// <summary>
    /// A challenge has access restrictions only when an audience rule id is set.
    /// </summary>
    public bool HasAccessRestrictions() => AudienceRuleId.HasValue;
}
