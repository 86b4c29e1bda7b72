namespace Eltaria.DataObject.Company.Yammer;

/// <summary>
/// Spécifie la configuration d'un groupe Yammer pour le push de contenu d'Offerte
/// </summary>
public class YammerBotSetting : YammerBotSettingLight
{
    /// <summary>
    /// Constructeur par défaut
    /// </summary>
    public YammerBotSetting()
    {            
    }
    /// <summary>
    /// Constructeur depuis une version plus light
    /// </summary>
    /// <param name="parent">Version d'où l'on part</param>
    public YammerBotSetting(YammerBotSettingLight parent)
    {
        // Copies only the two light fields. CreatedAt and CreatedBy keep their defaults
        // (DateTime.MinValue, Guid.Empty) until set. parent must not be null.
        EltariaCategoryId = parent.EltariaCategoryId;
        YammerGroupId = parent.YammerGroupId;
    }

    /// <summary>
    /// Date et Heure de création de cette configuration
    /// </summary>
    public System.DateTime CreatedAt { get; set; }

    /// <summary>
    /// Identifiant de l'utilisateur de Eltaria créateur de la configuration
    /// </summary>
    public System.Guid CreatedBy { get; set; }
}
