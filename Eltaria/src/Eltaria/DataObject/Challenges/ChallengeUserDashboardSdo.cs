namespace Eltaria.DataObject.Challenges;

public class ChallengeUserDashboardSdo
{
    /// <summary>
    /// The rank within the challenge dashboard.
    /// </summary>
    public int Rank { get; set; }

    public Guid UserId { get; set; }

    ///<summary>
    /// Le prénom de l'utilisateur.
    /// </summary>
    public string Firstname { get; set; } = null!;

    ///<summary>
    /// Le nom de l'utilisateur.
    /// </summary>
    public string Lastname { get; set; } = null!;

    ///<summary>
    /// Le fullname de l'utilisateur.
    /// </summary>
    public string Fullname { get; set; } = null!;

    ///<summary>
    /// L'avatar de l'utilisateur.
    /// </summary>
    public string? Picture { get; set; }

    ///<summary>
    /// L'email de l'utilisateur.
    /// </summary>
    public string EmailAddress { get; set; } = null!;

    /// <summary>
    /// Les points de l'utilisateur.
    /// </summary>
    public int Points { get; set; }

    /// <summary>
    /// Le nombre de règles avec statut <see cref="ChallengeRuleRealizationStatusSdo.Completed"/>
    /// </summary>
    public int CompletedRulesNumber { get; set; }

    /// <summary>
    /// La date d'inscription au challenge.
    /// </summary>
    public DateTime RegistrationDate { get; set; }

    /// <summary>
    /// Points des actions obligatoires du challenge réalisées / Total points actions obligatoires.
    /// </summary>
    public int Progression { get; set; }
}
