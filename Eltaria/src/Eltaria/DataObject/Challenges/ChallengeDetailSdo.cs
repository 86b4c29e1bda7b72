/*
 * Gathers what a challenge detail view returns: dates, logo and cover media, state and template,
 * the participant dashboard, the current user's join state, goals, counts and access restrictions.
 * Restrictions are grouped into typed blocks, and blocks added through AddRestrictions are never
 * empty. The three flat restriction lists are marked obsolete in favour of that block list.
 */
using Eltaria.DataObject.Challenges.Restrictions;
using Eltaria.DataObject.Challenges.UserFocusedDashboards;

namespace Eltaria.DataObject.Challenges;

public class ChallengeDetailSdo
{
    public Guid Id { get; set; }
    public string? Name { get; set; }
    public string? Description { get; set; }
    public DateTime StartDateUtc { get; set; }
    public DateTime EndDateUtc { get; set; }

    [Obsolete("Utiliser plutôt LogoId ou LogoShort")]
    public string? Visual { get; set; }

    [Obsolete("Utiliser plutôt CoverId ou CoverShort")]
    public string? Cover { get; set; }

    public Guid LogoId { get; set; }
    public string? LogoShort { get; set; }
    public Guid CoverId { get; set; }

    public string? CoverShort { get; set; }

    public ChallengeStateSdo State { get; set; }
    public ChallengeTemplateSdo TemplateType { get; set; }

    /// <summary>
    /// Starts null despite its non-nullable type, so it must be assigned before anything enumerates
    /// it.
    /// </summary>
    public IEnumerable<ChallengeParticipatingUserSdo> Dashboard { get; set; } = null!;

    public bool CanUserJoin { get; set; }

    /// <summary>
    /// L'utilisateur paricipe déjà au challenge.
    /// </summary>
    public bool IsUserParticipating { get; set; }

    [Obsolete("Remplacer par la liste de blocs de restriction Restrictions.")]
    public IEnumerable<ChallengeCampaignRestrictionSdo>? CampaignRestrictions { get; set; }

    [Obsolete("Remplacer par la liste de blocs de restriction Restrictions.")]
    public IEnumerable<ChallengeSocialNetworkRestrictionSdo>? SocialNetworkRestrictions { get; set; }

    [Obsolete("Remplacer par la liste de blocs de restriction Restrictions.")]
    public IEnumerable<ChallengeTargetSocialNetworkRestrictionSdo>? TargetSocialNetworkRestrictions { get; set; }

    /// <summary>
    /// Starts as an empty list so AddRestrictions can append without a null check.
    /// </summary>
    public ICollection<ChallengeRestrictionsBlockSdo> Restrictions { get; set; } = new List<ChallengeRestrictionsBlockSdo>();

    public IEnumerable<ChallengeGoalSdo>? Goals { get; set; }

    public int TotalRuleNumber { get; set; }

    public int ParticipantsNumber { get; set; }

    public ChallengeUserFocusedDashboardSdo? UserFocusedDashboard { get; set; }

    /// <summary>
    /// Si null, pas de restrictions. Sinon, id en fonction du type de règle.
    /// </summary>
    public Guid? AudienceRuleId { get; set; }

    /// <summary>
    /// Drops a block whose list is empty and appends any other as is, e.g. a block with two
    /// restrictions is added once per call; there is no duplicate check, and Any throws
    /// ArgumentNullException if the block's list is null.
    /// </summary>
    public void AddRestrictions(ChallengeRestrictionsBlockSdo block)
    {
        if (block.Restrictions.Any())
        {
            Restrictions.Add(block);
        }
    }
}
