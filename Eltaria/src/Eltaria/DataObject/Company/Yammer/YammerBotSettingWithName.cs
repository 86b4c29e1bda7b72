namespace Eltaria.DataObject.Company.Yammer;

/// <summary>
/// Spécifie la configuration d'un groupe Yammer pour le push de contenu d'Offerte
/// avec le nom de la catégorie Eltaria et du groupe Yammer concernés
/// </summary>
public class YammerBotSettingWithName : YammerBotSetting
{
    /// <summary>
    /// Constructeur par défaut
    /// </summary>
    public YammerBotSettingWithName()
    {            
    }
    /// <summary>
    /// Constructeur depuis une version plus complète
    /// </summary>
    /// <param name="parent">Version d'où l'on part</param>
    public YammerBotSettingWithName(YammerBotSetting parent) : base(parent)
    {
        // The base constructor copies the category and group ids, and this one adds the creation
        // fields. Both names stay null until they are set separately.
        CreatedAt = parent.CreatedAt;
        CreatedBy = parent.CreatedBy;
    }

    /// <summary>
    /// Nom de la catégorie Eltaria   
    /// </summary>
    public string EltariaCategoryName { get; set; }

    /// <summary>
    /// Nom du groupe Yammer
    /// </summary>
    public string YammerGroupName { get; set; }
}
