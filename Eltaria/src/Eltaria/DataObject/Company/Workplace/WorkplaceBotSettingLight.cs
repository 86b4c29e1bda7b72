namespace Eltaria.DataObject.Company.Workplace;

/// <summary>
/// Spécifie la configuration d'un groupe Workplace pour le push de contenu d'Offerte
/// </summary>
public class WorkplaceBotSettingLight
{
    /// <summary>
    /// Identifiant de la catégorie Eltaria
    /// </summary>
    public System.Guid EltariaCategoryId { get; set; }

    /// <summary>
    /// Identifiant du groupe Workplace
    /// </summary>
    public long WorkplaceGroupId { get; set; }
}
