namespace Eltaria.DataObject.Company.Yammer;

/// <summary>
/// Spécifie la configuration d'un groupe Yammer pour le push de contenu d'Offerte
/// </summary>
public class YammerBotSettingLight
{
    /// <summary>
    /// Identifiant de la catégorie Eltaria
    /// </summary>
    public System.Guid EltariaCategoryId { get; set; }

    /// <summary>
    /// Identifiant du groupe Yammer
    /// </summary>
    public long YammerGroupId { get; set; }
}
