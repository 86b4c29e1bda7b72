namespace Eltaria.DataObject.User;

/// <summary>
/// Etat du respondant (Actif / Inactif)
/// </summary>
public enum UserStateSdo
{
    /// <summary>
    /// Non validé
    /// </summary>
    NotVerified = 0,

    /// <summary>
    /// Actif
    /// </summary>
    Active = 1,

    /// <summary>
    /// Inactif
    /// </summary>
    Inactive = 2,

    /// <summary>
    /// Anonymised by GDPR Automatism
    /// </summary>
    Anonymized = 3
}
