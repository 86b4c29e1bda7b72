namespace Eltaria.DataObject.Company;

/// <summary>
/// <para>L'utilisateur de la liste blanche pour la fonctionnalité Live.</para>
/// <para>This is restricted version, that can be used by external API.</para>
/// </summary>
public class LightWhitelistedUserSdo
{
    /// <summary>
    /// Le id de l'utilisateur dans la base.
    /// </summary>
    public string CompanyUserId { get; set; }

    /// <summary>
    /// Flag qui spécifi si l'utilisateur est autorisé à voir la fonctionnalité.
    /// </summary>
    public bool IsAllowed { get; set; }
}
